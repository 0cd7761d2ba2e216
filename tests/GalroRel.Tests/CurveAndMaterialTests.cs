/*
 * Unit tests check fire-curve and material-property functions against closed-form values, and
 * check their inverse, their slope, and conversion from default to user units. They also cover the
 * binary round trip and cloning of a Material record, and the thickness-dependent conductivity
 * lookup. The asserted conversions show the defaults: seconds and kelvin for the fire curves, and
 * kelvin for the material curves. So 1800 s is 30 minutes, and 383 K is 110 °C. The Steel helper
 * builds a fresh Material on each call, so the test that nulls k_Tables leaves the others
 * untouched.
 */
using System;
using System.IO;
using Declarations2.Math.Functions;
using GalroRel.Materials.Calculation;
using GalroRel.SpecialFunctions.Fire;
using GalroRel.SpecialFunctions.Materials.Concrete;
using GalroRel.SpecialFunctions.Materials.Steel;
using GalroRel.Units;
using Xunit;

namespace GalroRel.Tests
{
    public class CurveAndMaterialTests
    {
        [Fact]
        public void FireCurveJob_TemperatureInverseAndSlope()
        {
            // Covers a curve's value, the inverse X of that value, and the slope dYdx, each at 600
            // s on a two-hour range.
            var standard = new StandardFire(0, 7200);
            Assert.Equal(293 + 345 * Math.Log10(81), standard.Y(600), 9);
            // X must undo Y, so feeding the temperature back recovers 600 s to six decimals.
            Assert.Equal(600, standard.X(standard.Y(600)), 6);
            // The analytic slope is checked against a central difference with a step of one second
            // on each side.
            Assert.Equal((standard.Y(601) - standard.Y(599)) / 2, standard.dYdx(600), 4);
            Assert.Equal(1373 - 351 * Math.Exp(-600 / 359.281) - 729 * Math.Exp(-600 / 24.0), new HydrocarbonFire().Y(600), 9);
            // ExternalFire is pinned at both ends: 293 at time zero, and 953 at 36000 s.
            Assert.Equal(293, new ExternalFire().Y(0), 9);
            Assert.Equal(953, new ExternalFire().Y(36000), 6);
        }

        [Fact]
        public void Curves_ConvertUserUnitsAndKeepThemWhenCloned()
        {
            // The extra arguments switch the range and both axes to minutes and Celsius, so Y(30)
            // must equal the default curve at 1800 s minus 273.
            var minutesCelsius = new StandardFire(0, 120, Unit.Minutes, Unit.Celsius);
            Assert.Equal(new StandardFire().Y(1800) - 273, minutesCelsius.Y(30), 9);
            Assert.Equal((minutesCelsius.Y(30.01) - minutesCelsius.Y(29.99)) / 0.02, minutesCelsius.dYdx(30), 4);
            // A clone must keep the user units and the range, not fall back to seconds and kelvin.
            Assert.Equal(minutesCelsius.Y(30), ((Function)minutesCelsius.Clone()).Y(30), 9);
            Assert.Equal(120, ((Function)minutesCelsius.Clone()).Xmax);
            Assert.Equal(new Concrete_Capacity_u15().Y(383), new Concrete_Capacity_u15(0, 1, Unit.Celsius).Y(110), 9);
            // In Fahrenheit the lower bound reads 68, which is 20 °C, the same point as 293 K.
            Assert.Equal(68, new CarbonSteel_Capacity(0, 1, Unit.Fahrenheit).Xmin, 9);
            Assert.Equal(20, new Concrete_Conductivity_Lower(0, 1, Unit.Celsius).Xmin, 9);
        }

        [Fact]
        public void MaterialCurveJob_CapacityAndConductivity()
        {
            // Each expected value is written out at the input's Celsius value; for 293 K that is
            // 20, with 400 and 8000 as its square and cube.
            Assert.Equal(1000 + 0.5 * 100, new Concrete_Capacity_u00().Y(573), 9);
            Assert.Equal(1470, new Concrete_Capacity_u15().Y(383), 9);
            Assert.Equal(2 - 0.2451 * 1 + 0.0107 * 1, new Concrete_Conductivity_Upper().Y(373), 9);
            Assert.Equal(425 + 0.773 * 20 - 1.69e-3 * 400 + 2.22e-6 * 8000, new CarbonSteel_Capacity().Y(293), 6);
            Assert.Equal(54 - 3.33e-2 * 20, new CarbonSteel_Conductivity().Y(293), 9);
            Assert.Equal(450 + 0.28 * 20 - 2.91e-4 * 400 + 1.34e-7 * 8000, new StainlessSteel_Capacity().Y(293), 6);
            Assert.Equal(14.6 + 1.27e-2 * 20, new StainlessSteel_Conductivity().Y(293), 9);
        }

        /// <summary>
        /// A steel record with a plain conductivity, a three-point capacity table and two
        /// conductivity tables. The tables are keyed by k_TablesIndices 1000 and 3000 for the
        /// thickness-dependent lookup.
        /// </summary>
        private static Material Steel()
        {
            return new Material
            {
                Name = "S235", Type = MaterialType.Steel, ID = Guid.NewGuid(), Emissivity = 0.7,
                k = new CarbonSteel_Conductivity(), c = new IsoSpaced(new double[] { 440, 600, 800 }, 293, 400),
                k_Tables = new[] { new IsoSpaced(new double[] { 0.1, 0.2 }, 293, 1000), new IsoSpaced(new double[] { 0.3, 0.4 }, 293, 1000) },
                k_TablesIndices = new double[] { 1000, 3000 },
            };
        }

        [Fact]
        public void MaterialRecordJob_ShearModulusBinaryAndClone()
        {
            Material m = Steel();
            // The fixture sets no elastic modulus, so this checks the value Material derives on
            // its own: 200e9 divided by 2.6.
            Assert.Equal(200e9 / 2.6, m.Shearmodulus(), 3);
            var stream = new MemoryStream();
            m.WriteBinary(new BinaryWriter(stream));
            // The stream is rewound so that ReadBinary starts at the first byte WriteBinary
            // produced.
            stream.Position = 0;
            var read = new Material();
            read.ReadBinary(new BinaryReader(stream));
            Assert.Equal(new object[] { m.Name, m.ID, m.Type, m.Emissivity }, new object[] { read.Name, read.ID, read.Type, read.Emissivity });
            Assert.Equal(m.c.Xmax, read.c.Xmax, 9);
            // Conductivity after the round trip is compared to one decimal only, so the read k
            // need only agree closely at 700, not be the same function.
            Assert.Equal(m.k.Y(700), read.k.Y(700), 1);

            var clone = (Material)m.Clone();
            Assert.Equal(new object[] { m.ID, m.Type, m.Emissivity, m.k.Y(500), m.c.Y(500) }, new object[] { clone.ID, clone.Type, clone.Emissivity, clone.k.Y(500), clone.c.Y(500) });
            // The clone must own its own k object while giving the same values.
            Assert.NotSame(m.k, clone.k);
        }

        [Fact]
        public void ThicknessDependentConductivity_InterpolatesBetweenTablesElsePlainK()
        {
            Material m = Steel();
            Function k = m.k_ThicknessDependent(0.002);
            // The expected values are the midpoints of the two tables: 0.1 and 0.3 give 0.2, and
            // 0.2 and 0.4 give 0.3. So a thickness of 0.002 is interpolated halfway between the
            // tables indexed 1000 and 3000.
            Assert.Equal(0.2, k.Y(293), 9);
            Assert.Equal(0.3, k.Y(1293), 9);
            // For a thickness of 0.005, and whenever k_Tables is null, the method hands back the
            // material's own k instance rather than a new function.
            Assert.Same(m.k, m.k_ThicknessDependent(0.005));
            m.k_Tables = null;
            Assert.Same(m.k, m.k_ThicknessDependent(0.002));
        }
    }
}
