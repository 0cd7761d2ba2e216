using GalroRel.Languages;
using GalroRel.Tools;

namespace GalroRel.Units
{
	/// <summary>
	/// Specifies the unit for a measurable quantity.
	/// </summary>
	public enum Unit
	{
		/// <summary>
		/// No unit. (-)
		/// </summary>
		[UnitInformation(Text = "-", Scale = 1.0)]
		None,

		/// <summary>
		/// One percent. (%)
		/// </summary>
		[UnitInformation(Text = "%", Scale = 100.0, Offset = 0.0)]
		Percent,

		/// <summary>
		/// One promille. (‰)
		/// </summary>
		[UnitInformation(Text = "‰", Scale = 1000.0, Offset = 0.0)]
		Promille,

		/// <summary>
		/// One second. (s)
		/// </summary>
		[UnitInformation(Text = "s", Scale = 1.0)]
		Seconds,

		/// <summary>
		/// One minute. (min)
		/// </summary>
		[UnitInformation(Text = "min", Scale = 1.0 / 60.0)]
		Minutes,

		/// <summary>
		/// One hour. (hr)
		/// </summary>
		[UnitInformation(Text = "hr", Scale = 1.0 / 3600.0)]
		Hours,

		/// <summary>
		/// One day. (d)
		/// </summary>
		[UnitInformation(Text = "d", Scale = 1.0 / 86400.0)]
		Days,

		/// <summary>
		/// One kilogram mass (kg*10⁰).
		/// </summary>
		[UnitInformation(Text = "kg", Scale = 1.0)]
		kg,

		/// <summary>
		/// One ton (t=1000 kg*10³).
		/// </summary>
		[UnitInformation(Text = "t", Scale = 1.0 / 1000)]
		Tonne,

		/// <summary>
		/// One ounce mass (oz=0.028 341 kg).
		/// </summary>
		[UnitInformation(Text = "oz", Scale = 1.0 * 35.27396194958)]
		oz,

		/// <summary>
		/// One pound mass (lb=0.453 592 kg).
		/// </summary>
		[UnitInformation(Text = "lb", Scale = 1.0 * 2.2046226218488)]
		lb,

		/// <summary>
		/// One millimeter length (mm*10⁰).
		/// </summary>
		[UnitInformation(Text = "mm", Scale = 1.0)]
		mm,

		/// <summary>
		/// One centimeter length (cm=10 mm*10-¹).
		/// </summary>
		[UnitInformation(Text = "cm", Scale = 1.0 / 10)]
		cm,

		/// <summary>
		/// One decimetre length (dm=100 mm*10-²).
		/// </summary>
		[UnitInformation(Text = "dm", Scale = 1.0 / 100)]
		dm,

		/// <summary>
		/// One meter length (m=1 000 mm*10-³).
		/// </summary>
		[UnitInformation(Text = "m", Scale = 1.0 / 1000)]
		m,

		/// <summary>
		/// One inch (in=25.4 mm).
		/// </summary>
		[UnitInformation(Text = "in", Scale = 0.039370078740158)]
		inch,

		/// <summary>
		/// One foot (ft=304.8 mm).
		/// </summary>
		[UnitInformation(Text = "ft", Scale = 0.0032808398950131)]
		foot,

		/// <summary>
		/// One yard (yd=914.4 mm).
		/// </summary>
		[UnitInformation(Text = "yd", Scale = 0.0010936132983377)]
		yard,

		/// <summary>
		/// One square millimeter area (mm²*10⁰).
		/// </summary>
		[UnitInformation(Text = "mm²", Scale = 1.0)]
		mm2,

		/// <summary>
		/// One square centimeter area (cm²=100 mm²*10-⁴).
		/// </summary>
		[UnitInformation(Text = "cm²", Scale = 1.0 / 100)]
		cm2,

		/// <summary>
		/// One square decimetre area (dm²=10 000 mm²*10-⁶).
		/// </summary>
		[UnitInformation(Text = "dm²", Scale = 1.0 / 10000)]
		dm2,

		/// <summary>
		/// One square meter area (m²=1 000 000 mm²*10-⁹).
		/// </summary>
		[UnitInformation(Text = "m²", Scale = 1.0 / 1000000)]
		m2,

		/// <summary>
		/// One square inch (in²=25.4² mm²).
		/// </summary>
		[UnitInformation(Text = "in²", Scale = 0.0015500031000062)]
		inch2,

		/// <summary>
		/// One square foot (ft²=304.8² mm²).
		/// </summary>
		[UnitInformation(Text = "ft²", Scale = 1.076391041671e-05)]
		foot2,

		/// <summary>
		/// One square yard (yd²=914.4² mm²).
		/// </summary>
		[UnitInformation(Text = "yd²", Scale = 1.1959900463011e-06)]
		yard2,

		/// <summary>
		/// One cubic millimeter volume (mm³*10⁰).
		/// </summary>
		[UnitInformation(Text = "mm³", Scale = 1.0)]
		mm3,

		/// <summary>
		/// One cubic centimeter volume (cm³=1 000 mm³*10-⁶).
		/// </summary>
		[UnitInformation(Text = "cm³", Scale = 1.0 / 1000)]
		cm3,

		/// <summary>
		/// One cubic decimetre volume (dm³=1 000 000 mm³*10-⁸).
		/// </summary>
		[UnitInformation(Text = "dm³", Scale = 1.0 / 1000000)]
		dm3,

		/// <summary>
		/// One cubic meter volume (m³=1 000 000 000 mm³*10-¹²).
		/// </summary>
		[UnitInformation(Text = "m³", Scale = 1.0 / 1000000000)]
		m3,

		/// <summary>
		/// One cubic inch (in³=25.4³ mm³).
		/// </summary>
		[UnitInformation(Text = "in³", Scale = 6.1023744094732e-05)]
		inch3,

		/// <summary>
		/// One cubic foot (ft³=304.8³ mm³).
		/// </summary>
		[UnitInformation(Text = "ft³", Scale = 3.5314666721489e-08)]
		foot3,

		/// <summary>
		/// One fouirth power millimeter area (mm⁴*10⁰).
		/// </summary>
		[UnitInformation(Text = "mm⁴", Scale = 1.0)]
		mm4,

		/// <summary>
		/// One fouirth power centimeter area (cm⁴=10 000 mm⁴*10-⁸).
		/// </summary>
		[UnitInformation(Text = "cm⁴", Scale = 1.0 / (10 * 10 * 10 * 10))]
		cm4,

		/// <summary>
		/// One fouirth power decimetre area (dm⁴=10 000 0000 mm⁴*10-¹²).
		/// </summary>
		[UnitInformation(Text = "dm⁴", Scale = 1.0 / (100 * 100 * 100 * 100))]
		dm4,

		/// <summary>
		/// One fouirth power meter area (m⁴=1 000 000 000 000 mm⁴*10-¹⁶).
		/// </summary>
		[UnitInformation(Text = "m⁴", Scale = 1.0 / (1000.0 * 1000 * 1000 * 1000))]
		m4,

		/// <summary>
		/// One fouirth power inch (in⁴=25.4⁴ mm⁴).
		/// </summary>
		[UnitInformation(Text = "in⁴", Scale = 2.4025096100288e-06)]
		inch4,

		/// <summary>
		/// One fouirth power foot (ft⁴=304.8⁴ mm⁴).
		/// </summary>
		[UnitInformation(Text = "ft⁴", Scale = 1.1586176745895e-10)]
		foot4,

		/// <summary>
		/// One Newton per square millimeter (N/mm²).
		/// </summary>
		[UnitInformation(Text = "N/mm²", Scale = 1.0)]
		N_mm2,

		/// <summary>
		/// One Pascal  (Pa=n/m²=kg/(m.s²)).
		/// </summary>
		[UnitInformation(Text = "Pa", Scale = 10e5)]
		Pa,

		/// <summary>
		/// One kiloPascal (KPa=n/m²*10³=kg/(m.s²)).
		/// </summary>
		[UnitInformation(Text = "kPa", Scale = 10e2)]
		kPa,

		/// <summary>
		/// One megaPascal (MPa=n/m²*10⁶=kg/(m.s²)).
		/// </summary>
		[UnitInformation(Text = "MPa", Scale = 1)]
		MPa,

		/// <summary>
		/// One gigaPascal (GPa=n/m²*10⁹=kg/(m.s²)).
		/// </summary>
		[UnitInformation(Text = "GPa", Scale = 10e-4)]
		GPa,

		/// <summary>
		/// One pound per square inch (psi=0.006 894 76 N/mm²).
		/// </summary>
		[UnitInformation(Text = "psi", Scale = 1.0 * 145.0377377302)]
		psi,

		/// <summary>
		/// One kilopound per square inch (ksi=psi*10³).
		/// </summary>
		[UnitInformation(Text = "ksi", Scale = 0.1450377377302)]
		ksi,

		/// <summary>
		/// One strain unit per degree centigrade (-/°C).
		/// </summary>
		[UnitInformation(Text = "-/°C", Scale = 1.0)]
		StrainPerCentigrade,

		/// <summary>
		/// One strain unit per Kelvin (-/K).
		/// </summary>
		[UnitInformation(Text = "-/K", Scale = 1.0)]
		StrainPerKelvin,

		/// <summary>
		/// One strain unit per degree Fahrenheit (-/°F).
		/// </summary>
		[UnitInformation(Text = "-/°F", Scale = 0.55555555555556)]
		StrainPerFahrenheit,

		/// <summary>
		/// One kilogram per cubic meter (kg/m³).
		/// </summary>
		[UnitInformation(Text = "kg/m³", Scale = 1.0)]
		KiloPerCubicMeter,

		/// <summary>
		/// One Pounds per cubic foot (lb/ft³).
		/// </summary>
		[UnitInformation(Text = "lb/ft³", Scale = 1.0 * 0.062427960576145)]
		PoundsPerCubicFoot,

		/// <summary>
		/// One degree centigrade (°C=0.1 K*10³).
		/// </summary>
		[UnitInformation(Text = "°C", Scale = 1.0, Offset = -273.0D)]
		Celsius,

		/// <summary>
		/// One Kelvin (K=0 °C+273).
		/// </summary>
		[UnitInformation(Text = "K", Scale = 1.0)]
		Kelvin,

		/// <summary>
		/// One degree Fahrenheit (°F=0.1 K*10³*1.8-459,4).
		/// </summary>
		[UnitInformation(Text = "°F", Scale = 1.8, Offset = -459.4)]
		Fahrenheit,

		/// <summary>
		/// One degree centigrade per centimeter (°C/cm=1 K/m*10³*1/100=10 K/m).
		/// </summary>
		[UnitInformation(Text = "°C/cm", Scale = 1.0 / 100.0, Offset = 0.0)]
		CelsiusPerCm,

		/// <summary>
		/// One degree centigrade per centimeter (K/cm=1 K/m*1/100=10 K/m).
		/// </summary>
		[UnitInformation(Text = "K/cm", Scale = 1.0 / 100.0)]
		KelvinPerCm,

		/// <summary>
		/// One Kelvin per meter (K/m).
		/// </summary>
		[UnitInformation(Text = "K/m", Scale = 1.0)]
		KelvinPerMeter,

		/// <summary>
		/// One degree Fahrenheit per inch (°F/in=1 K/m*0,04572=0.04572 K/m).
		/// </summary>
		[UnitInformation(Text = "°F/in", Scale = 0.04572)]
		FahrenheitPerInch,

		/// <summary>
		/// One Joule (J=1 N*m*10⁰).
		/// </summary>
		[UnitInformation(Text = "J", Scale = 1.0)]
		Joule,

		/// <summary>
		/// One Calories (Cal=4.1868 kJ*10-³).
		/// </summary>
		[UnitInformation(Text = "Cal", Scale = 0.2388458966275)]
		Calorie,

		/// <summary>
		/// One British thermal unit (BTU=1 055.0559 J).
		/// </summary>
		[UnitInformation(Text = "BTU", Scale = 0.00094781712)]
		BTU,

		/// <summary>
		/// One Watt (W=1 J/s=1 N*m/s=1 V*A*10⁰).
		/// </summary>
		[UnitInformation(Text = "W", Scale = 1.0)]
		Watt,

		/// <summary>
		/// One horsepower (hp).
		/// </summary>
		[UnitInformation(Text = "hp", Scale = 0.0013410220888438)]
		HorsePower,

		/// <summary>
		/// One British thermal unit per hour (BTU/hr).
		/// </summary>
		[UnitInformation(Text = "BTU/hr", Scale = 3.412141633)]
		BTUPerHour,

		/// <summary>
		/// J/(kg.K).
		/// </summary>
		[UnitInformation(Text = "J/(kg.K)", Scale = 1.0)]
		JoulePerKgPerKelvin,

		/// <summary>
		/// J/(kg.°C).
		/// </summary>
		[UnitInformation(Text = "J/(kg.°C)", Scale = 1.0)]
		JoulePerKgPerCelsius,

		/// <summary>
		/// One Calories per kilogram per degree celsius (Cal/(kg.°C)).
		/// </summary>
		[UnitInformation(Text = "Cal/(kg.°C)", Scale = 0.2388458966275)]
		CaloriePerKgPerCelsius,

		/// <summary>
		/// One British thermal unit per pound and degree Fahrenheit (BTU/(lb.°F)).
		/// </summary>
		[UnitInformation(Text = "BTU/(lb.°F)", Scale = 0.00023884589654854)]
		BTUPerLbPerFahrenheit,

		/// <summary>
		/// W/(m.K).
		/// </summary>
		[UnitInformation(Text = "W/(m.K)", Scale = 1.0)]
		WattPerMeterPerKelvin,

		/// <summary>
		/// W/(m.°C).
		/// </summary>
		[UnitInformation(Text = "W/(m.°C)", Scale = 1.0)]
		WattPerMeterPerCelsius,

		/// <summary>
		/// One British thermal unit per hour per feet per degree fahrenheit (BTU/(hr.ft.°F)).
		/// </summary>
		[UnitInformation(Text = "BTU/(hr.ft.°F)", Scale = 0.577789316521333)]
		BTUPerHourPerFeetPerFahrenheit,

		/// <summary>
		/// One Watt per square meter (W/(m².K)).
		/// </summary>
		[UnitInformation(Text = "W/(m².K)", Scale = 1.0)]
		WattPerSquareMeterPerKelvin,

		/// <summary>
		/// One Watt per square meter (W/(m².°C)).
		/// </summary>
		[UnitInformation(Text = "W/(m².°C)", Scale = 1.0)]
		WattPerSquareMeterPerCelsius,

		/// <summary>
		/// One British thermal unit per hour per squarefoot per degree fahrenheit (BTU/(hr.ft².°F)).
		/// </summary>
		[UnitInformation(Text = "BTU/(hr.ft².°F)", Scale = 0.176110183675702)]
		BTUPerHourPerSquareFeetPerFahrenheit,
	}

	/// <summary>
	/// Represents a category of <see cref="Unit"/>.
	/// </summary>
	public enum UnitCategory
	{
		/// <summary>
		/// No origianl category.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.None })]
		[UnitCategoryDefault(Decimals = 3, Unit = Unit.None)]
		[LocalizedDescription("Number", typeof(Enums))]
		None,

		/// <summary>
		/// The category related to Time.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.Seconds, Unit.Minutes, Unit.Hours })]
		[UnitCategoryDefault(Decimals = 1, Unit = Unit.Minutes)]
		[UnitCategorySI(Decimals = 1, Unit = Unit.Seconds)]
		[UnitCategoryUS(Decimals = 1, Unit = Unit.Seconds)]
		[UnitCategoryImperial(Decimals = 1, Unit = Unit.Seconds)]
		[LocalizedDescription("Time", typeof(Enums))]
		Time,

		/// <summary>
		/// The category related to Temperature.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.Celsius, Unit.Kelvin, Unit.Fahrenheit })]
		[UnitCategoryDefault(Decimals = 0, Unit = Unit.Celsius)]
		[UnitCategorySI(Decimals = 0, Unit = Unit.Kelvin)]
		[UnitCategoryUS(Decimals = 0, Unit = Unit.Fahrenheit)]
		[UnitCategoryImperial(Decimals = 0, Unit = Unit.Fahrenheit)]
		[LocalizedDescription("Temperature", typeof(Enums))]
		Temperature,

		/// <summary>
		/// The category related to Temperature Gradient.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.CelsiusPerCm, Unit.KelvinPerMeter, Unit.KelvinPerCm, Unit.FahrenheitPerInch })]
		[UnitCategoryDefault(Decimals = 1, Unit = Unit.CelsiusPerCm)]
		[UnitCategorySI(Decimals = 1, Unit = Unit.KelvinPerMeter)]
		[UnitCategoryUS(Decimals = 1, Unit =Unit.FahrenheitPerInch)]
		[UnitCategoryImperial(Decimals = 1, Unit = Unit.FahrenheitPerInch)]
		[LocalizedDescription("TemperatureGradient", typeof(Enums))]
		TemperatureGradient,

		/// <summary>
		/// The category related to Mass.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.kg, Unit.Tonne, Unit.oz, Unit.lb })]
		[UnitCategoryDefault(Decimals = 1, Unit =Unit.kg)]
		[UnitCategorySI(Decimals = 1, Unit = Unit.kg)]
		[UnitCategoryUS(Decimals = 1, Unit =Unit.lb)]
		[UnitCategoryImperial(Decimals = 1, Unit = Unit.lb)]
		[LocalizedDescription("Mass", typeof(Enums))]
		Mass,

		/// <summary>
		/// The category related to Energy.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.Joule, Unit.Calorie, Unit.BTU })]
		[UnitCategoryDefault(Decimals = 0, Unit = Unit.Joule)]
		[UnitCategorySI(Decimals = 0, Unit = Unit.Joule)]
		[UnitCategoryUS(Decimals = 0, Unit = Unit.BTU)]
		[UnitCategoryImperial(Decimals = 0, Unit = Unit.BTU)]
		[LocalizedDescription("Energy", typeof(Enums))]
		Energy,

		/// <summary>
		/// The category related to Power.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.Watt, Unit.HorsePower, Unit.BTUPerHour })]
		[UnitCategoryDefault(Decimals = 0, Unit = Unit.Watt)]
		[UnitCategorySI(Decimals = 0, Unit =Unit.Watt)]
		[UnitCategoryUS(Decimals = 0, Unit =Unit.BTUPerHour)]
		[UnitCategoryImperial(Decimals = 0, Unit = Unit.BTUPerHour)]
		[LocalizedDescription("Power", typeof(Enums))]
		Power,

		/// <summary>
		/// The category related to Thermal Capacity.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.JoulePerKgPerKelvin, Unit.JoulePerKgPerCelsius, Unit.CaloriePerKgPerCelsius, Unit.BTUPerLbPerFahrenheit })]
		[UnitCategoryDefault(Decimals = 1, Unit = Unit.JoulePerKgPerCelsius)]
		[UnitCategorySI(Decimals = 1, Unit =Unit.JoulePerKgPerKelvin)]
		[UnitCategoryUS(Decimals = 3, Unit =Unit.BTUPerLbPerFahrenheit)]
		[UnitCategoryImperial(Decimals = 3, Unit = Unit.BTUPerLbPerFahrenheit)]
		[LocalizedDescription("ThermalCapacity", typeof(Enums))]
		ThermalCapacity,

		/// <summary>
		/// The category related to Thermal Conductivity.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.WattPerMeterPerKelvin, Unit.WattPerMeterPerCelsius, Unit.BTUPerHourPerFeetPerFahrenheit })]
		[UnitCategoryDefault(Decimals = 1, Unit = Unit.WattPerMeterPerCelsius)]
		[UnitCategorySI(Decimals = 1, Unit = Unit.WattPerMeterPerKelvin)]
		[UnitCategoryUS(Decimals = 3, Unit = Unit.BTUPerHourPerFeetPerFahrenheit)]
		[UnitCategoryImperial(Decimals = 3, Unit = Unit.BTUPerHourPerFeetPerFahrenheit)]
		[LocalizedDescription("ThermalConductivity", typeof(Enums))]
		ThermalConductivity,

		/// <summary>
		/// The category related to Heat Transfer Coefficient:
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.WattPerSquareMeterPerKelvin, Unit.WattPerSquareMeterPerCelsius, Unit.BTUPerHourPerSquareFeetPerFahrenheit })]
		[UnitCategoryDefault(Decimals = 1, Unit = Unit.WattPerSquareMeterPerCelsius)]
		[UnitCategorySI(Decimals = 1, Unit = Unit.WattPerSquareMeterPerKelvin)]
		[UnitCategoryUS(Decimals = 1, Unit =Unit.BTUPerHourPerSquareFeetPerFahrenheit)]
		[UnitCategoryImperial(Decimals = 1, Unit = Unit.BTUPerHourPerSquareFeetPerFahrenheit)]
		[LocalizedDescription("ConvectionCoefficient", typeof(Enums))]
		ConvectionCoefficient,

		/// <summary>
		/// The category related to Length:
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.mm, Unit.cm, Unit.dm, Unit.m, Unit.inch, Unit.foot, Unit.yard })]
		[UnitCategoryDefault(Decimals = 3, Unit = Unit.m)]
		[UnitCategorySI(Decimals = 3, Unit = Unit.m)]
		[UnitCategoryUS(Decimals = 2, Unit = Unit.foot)]
		[UnitCategoryImperial(Decimals = 2, Unit = Unit.foot)]
		[LocalizedDescription("Length", typeof(Enums))]
		Length,

		/// <summary>
		/// The category related to Dimension:
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.mm, Unit.cm, Unit.dm, Unit.m, Unit.inch, Unit.foot, Unit.yard })]
		[UnitCategoryDefault(Decimals = 1, Unit = Unit.mm)]
		[UnitCategorySI(Decimals = 3, Unit = Unit.m)]
		[UnitCategoryUS(Decimals = 2, Unit = Unit.inch)]
		[UnitCategoryImperial(Decimals = 2, Unit = Unit.inch)]
		[LocalizedDescription("SectionDimension", typeof(Enums))]
		SectionDimension,

		/// <summary>
		/// The category related to Square Area:
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.mm2, Unit.cm2, Unit.dm2, Unit.m2, Unit.inch2, Unit.foot2, Unit.yard2 })]
		[UnitCategoryDefault(Decimals = 0, Unit = Unit.mm2)]
		[UnitCategorySI(Decimals = 2, Unit = Unit.m2)]
		[UnitCategoryUS(Decimals = 2, Unit = Unit.inch2)]
		[UnitCategoryImperial(Decimals = 2, Unit = Unit.inch2)]
		[LocalizedDescription("SectionArea", typeof(Enums))]
		SectionArea,

		/// <summary>
		/// The category related to Cubic Volume:
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.mm3, Unit.cm3, Unit.dm3, Unit.m3, Unit.inch3, Unit.foot3 })]
		[UnitCategoryDefault(Decimals = 0, Unit = Unit.mm3)]
		[UnitCategorySI(Decimals = 3, Unit = Unit.m3)]
		[UnitCategoryUS(Decimals = 3, Unit = Unit.inch3)]
		[UnitCategoryImperial(Decimals = 3, Unit =Unit.inch3)]
		[LocalizedDescription("SectionFirstMomentOfArea", typeof(Enums))]
		SectionFirstMomentOfArea,

		/// <summary>
		/// The category related to Fourth Power Dimension:
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.mm4, Unit.cm4, Unit.dm4, Unit.m4, Unit.inch4, Unit.foot4 })]
		[UnitCategoryDefault(Decimals = 0, Unit = Unit.mm4)]
		[UnitCategorySI(Decimals = 4, Unit = Unit.m4)]
		[UnitCategoryUS(Decimals = 4, Unit = Unit.inch4)]
		[UnitCategoryImperial(Decimals = 4, Unit = Unit.inch4)]
		[LocalizedDescription("SectionSecondMomentOfArea", typeof(Enums))]
		SectionSecondMomentOfArea,

		/// <summary>
		/// The category related to Modulus of Stiffness:
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.N_mm2, Unit.Pa, Unit.kPa, Unit.MPa, Unit.GPa, Unit.psi, Unit.ksi })]
		[UnitCategoryDefault(Decimals = 3, Unit = Unit.GPa)]
		[UnitCategorySI(Decimals = 3, Unit = Unit.N_mm2)]
		[UnitCategoryUS(Decimals = 2, Unit = Unit.psi)]
		[UnitCategoryImperial(Decimals = 2, Unit = Unit.psi)]
		[LocalizedDescription("StiffnessModulus", typeof(Enums))]
		StiffnessModulus,

		/// <summary>
		/// The category related to Thermal Dilatation:
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.StrainPerCentigrade, Unit.StrainPerKelvin, Unit.StrainPerFahrenheit })]
		[UnitCategoryDefault(Decimals = 6, Unit = Unit.StrainPerCentigrade)]
		[UnitCategorySI(Decimals = 6, Unit = Unit.StrainPerKelvin)]
		[UnitCategoryUS(Decimals = 6, Unit = Unit.StrainPerFahrenheit)]
		[UnitCategoryImperial(Decimals = 6, Unit = Unit.StrainPerFahrenheit)]
		[LocalizedDescription("ThermalDilatation", typeof(Enums))]
		ThermalDilatation,

		/// <summary>
		/// The category related to Density:
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.KiloPerCubicMeter, Unit.PoundsPerCubicFoot })]
		[UnitCategoryDefault(Decimals = 0, Unit = Unit.KiloPerCubicMeter)]
		[UnitCategorySI(Decimals = 0, Unit = Unit.KiloPerCubicMeter)]
		[UnitCategoryUS(Decimals = 2, Unit = Unit.PoundsPerCubicFoot)]
		[UnitCategoryImperial(Decimals = 2, Unit = Unit.PoundsPerCubicFoot)]
		[LocalizedDescription("Density", typeof(Enums))]
		Density,

		/// <summary>
		/// THe category related to  <see cref="Quantity.Strain"/>.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.None, Unit.Percent, Unit.Promille })]
		[UnitCategoryDefault(Decimals = 2, Unit = Unit.Promille)]
		[UnitCategorySI(Decimals = 2, Unit = Unit.Promille)]
		[UnitCategoryUS(Decimals = 2, Unit = Unit.Promille)]
		[UnitCategoryImperial(Decimals = 2, Unit = Unit.Promille)]
		[LocalizedDescription("Strain", typeof(Enums))]
		Strain,

		/// <summary>
		/// THe category related to  <see cref="Quantity.Stress"/>.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.N_mm2, Unit.Pa, Unit.kPa, Unit.MPa, Unit.GPa, Unit.psi, Unit.ksi })]
		[UnitCategoryDefault(Decimals = 2, Unit = Unit.N_mm2)]
		[UnitCategorySI(Decimals = 2, Unit = Unit.N_mm2)]
		[UnitCategoryUS(Decimals = 2, Unit = Unit.psi)]
		[UnitCategoryImperial(Decimals = 2, Unit = Unit.psi)]
		[LocalizedDescription("Stress", typeof(Enums))]
		Stress,

		/// <summary>
		/// The category related to Temperature of a section.
		/// </summary>
		[UnitCategoryUnits(new Unit[] { Unit.Celsius, Unit.Kelvin, Unit.Fahrenheit })]
		[UnitCategoryDefault(Decimals = 1, Unit = Unit.Celsius)]
		[UnitCategorySI(Decimals = 1, Unit = Unit.Kelvin)]
		[UnitCategoryUS(Decimals = 1, Unit = Unit.Fahrenheit)]
		[UnitCategoryImperial(Decimals = 1, Unit = Unit.Fahrenheit)]
		[LocalizedDescription("Temperature", typeof(Enums))]
		SectionTemperature
	}
}
