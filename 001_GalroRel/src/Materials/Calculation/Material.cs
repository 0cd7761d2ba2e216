/*
 * Holds one material's mechanical and thermal properties, with k and c stored as sampled Function
 * objects. A thickness value can swap k for a table interpolated linearly between two neighbouring
 * thickness tables. WriteBinary and ReadBinary must keep the same field order, and they turn k and
 * c into 200-point IsoSpaced samples.
 */
using System;
using System.IO;
using Declarations2.Math.Functions;
using Functions = Declarations2.Math.Functions;

namespace GalroRel.Materials.Calculation
{
  [Serializable]
  public class Material : ICloneable
  {
    /// <summary>
    /// W/m²/K4
    /// </summary>
    public const double Boltzman = 5.67037321e-8;

    public string Name { set; get; }
    
    public MaterialType Type { set; get; }

    /// <summary>
    /// Unique identifier from standard.
    /// </summary>
    public Guid ID { set; get; }

    /// <summary>
    /// Young's modulus in N/m²
    /// </summary>
    public double YoungModulus { set; get; }

    /// <summary>
    /// a N/aL
    /// </summary>
    public double Poisson { set; get; }

    /// <summary>
    /// kg/m³
    /// </summary>
    public double Density { set; get; }

    /// <summary>
    /// G, Gdist (G10)...
    /// </summary>
    public double Shearmodulus()
    {
      // Uses G = E / (2(1 + ν)), e.g. 200e9 / 2.6 ≈ 76.9e9 N/m²; ν = -1 would divide by zero, so
      // it returns 0 instead.
      if (Poisson != -1)
        return YoungModulus / (2.0 * (1 + Poisson));
      else
        return 0.0;
    }

    /// <summary>
    /// W/m/ K
    /// </summary>
    public Function k { set; get; }

    /// <summary>
    /// J/(kg.K)
    /// </summary>
    public Function c { set; get; }

    /// <summary>
    /// Default should be 0.8
    /// Should be temperature independent
    /// </summary>
    public double Emissivity { set; get; }

    public double ThermalDilatation { set; get; }

    public bool IsStructural { set; get; }

    //
    // Thickness dependant k
    //

    public IsoSpaced[] k_Tables { set; get; }
    /// <summary>
    /// Thickness values in micrometres, one per entry of k_Tables and in ascending order; must be
    /// non-null whenever k_Tables is non-empty.
    /// </summary>
    public double[] k_TablesIndices { set; get; }

    public double k_TablesMax()
    {
      // Without tables the bounds fall back to ±1e6.
      double max = 1e6;
      if (k_Tables != null && k_Tables.Length > 0 && k_TablesIndices.Length > 0)
        max = k_TablesIndices[k_TablesIndices.Length - 1];

      return max;
    }

    public double k_TablesMin()
    {
      double min = -1e6;
      if (k_Tables != null && k_Tables.Length > 0 && k_TablesIndices.Length > 0)
        min = k_TablesIndices[0];

      return min;
    }

    /// <summary>
    /// Returns k depending on a given thickness
    /// </summary>
    /// <param name="t">Thickness in meter</param>
    public Function k_ThicknessDependent(double t)
    {
      Function f = k;
      // The index table is in micrometres, so 0.000015 m becomes 15.
      t *= 1e6; // m to mum

      if (k_Tables != null && k_Tables.Length > 0 && k_TablesIndices.Length > 0)
      {
        int index = -1;
        // When t lies exactly on a shared bound, the later interval wins because each later match
        // overwrites index.
        for (int i = 0; i < k_TablesIndices.Length - 1; i++)
          if (k_TablesIndices[i] <= t && t <= k_TablesIndices[i + 1])
            index = i;

        if (index >= 0)
        {
          IsoSpaced f1 = k_Tables[index];
          IsoSpaced f2 = k_Tables[index + 1];

          if (f1 != null && f2 != null)
          {
            int n = f1.values.Length;
            double[] val = new double[n];

            for (int i = 0; i < n; i++)
              val[i] = f1.values[i] + (f2.values[i] - f1.values[i]) * (t - k_TablesIndices[index]) / (k_TablesIndices[index + 1] - k_TablesIndices[index]);

            // Takes xo and dx from f1, so both tables must share the same grid and length.
            f = new IsoSpaced(val, f1.xo, f1.dx);
          }
        }
      }

      // A thickness outside the index range, or a null table, returns the plain k.
      return f;
    }

    public Material()
    {
      Name = "default material";
      Emissivity = 0.8;
      Density = 7800.0;
      YoungModulus = 200e9;
      Poisson = 0.3;
      IsStructural = true;
    }

    public object Clone()
    {
      Material m = new Material();
      m.Name = Name;
      m.ID = ID;
      m.Type = Type;
      m.Emissivity = Emissivity;
      // These arrays are assigned by reference, so the clone shares them with this instance, while
      // k and c are cloned.
      m.k_Tables = k_Tables;
      m.k_TablesIndices = k_TablesIndices;
      m.Density = Density;
      if (k != null)
        m.k = (Functions.Function)k.Clone();
      if (c != null)
        m.c = (Functions.Function)c.Clone();
      m.Poisson = Poisson;
      m.YoungModulus = YoungModulus;
      m.ThermalDilatation = ThermalDilatation;
      m.IsStructural = IsStructural;

      return m;
    }

    #region IO

    public void WriteBinary(BinaryWriter bw)
    {
      bw.Write(Name);
      bw.Write(ID.ToString());
      bw.Write((byte)Type);

      bw.Write(Density);
      bw.Write(Emissivity);

      // k and c must be non-null here; each is sampled at 200 evenly spaced points from Xmin to
      // Xmax, so dx = (Xmax − Xmin) / 199.
      int n = 200;
      double x = k.Xmin;
      double dx = (k.Xmax - k.Xmin) / (n - 1);
      bw.Write(x);
      bw.Write(dx);
      bw.Write(n);
      for (int i = 0; i < n; i++)
        bw.Write(k.Y(x + i * dx));
      x = c.Xmin;
      dx = (c.Xmax - c.Xmin) / (n - 1);
      bw.Write(x);
      bw.Write(dx);
      bw.Write(n);
      for (int i = 0; i < n; i++)
        bw.Write(c.Y(x + i * dx));
      bw.Write(IsStructural);

      bw.Write(ThermalDilatation);
    }

    /// <summary>
    /// Reads fields in the exact order WriteBinary writes them. Poisson, YoungModulus and the k
    /// tables are not stored, so they keep their current values.
    /// </summary>
    public void ReadBinary(BinaryReader br)
    {
      Name = br.ReadString();
      ID = new Guid(br.ReadString());
      Type = (MaterialType)br.ReadByte();

      Density = br.ReadDouble();
      Emissivity = br.ReadDouble();
      double x = br.ReadDouble();
      double dx = br.ReadDouble();
      int n = br.ReadInt32();
      double[] v = new double[n];
      for (int i = 0; i < n; i++)
        v[i] = br.ReadDouble();
      // k and c come back as IsoSpaced samples, whatever Function type was written.
      k = new IsoSpaced(v, x, dx);
      x = br.ReadDouble();
      dx = br.ReadDouble();
      n = br.ReadInt32();
      v = new double[n];
      for (int i = 0; i < n; i++)
        v[i] = br.ReadDouble();
      c = new IsoSpaced(v, x, dx);
      IsStructural = br.ReadBoolean();
      ThermalDilatation = br.ReadDouble();
    }

    #endregion
  }
}
