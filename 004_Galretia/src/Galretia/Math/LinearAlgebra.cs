// 004's missing geometry and linear algebra: a polygon of points (Polygon<T>), vectors, a dense matrix,
// a coordinate system's transformation, and clockwise ordering of a mesh.
using System;
using System.Collections.Generic;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh;
using GalreTia.Math.Mesh.Entities;

namespace GalreTia.Math.Geometry
{
	/// <summary>A closed polygon given by its points.</summary>
	public class Polygon<T>
	{
		private readonly List<T> FPoints = new List<T>();
		public Polygon() { }
		public int PointsCount { get { return FPoints.Count; } }
		public T GetPoint(int index) { return FPoints[index]; }
		public void AddPoint(T point) { FPoints.Add(point); }

		/// <summary>The points of a Polygon2D (its vertices with the fillets drawn as arcs).</summary>
		public static explicit operator Polygon<T>(Polygon2D polygon)
		{
			Polygon<T> result = new Polygon<T>();
			for (int i = 0; i < polygon.PointsCount; i++)
			{
				Vector2 p = polygon.GetPoint(i);
				result.AddPoint((T)(object)new Vector2(p.X, p.Y));
			}
			return result;
		}
	}
}

namespace GalreTia.Math.LinAlg
{
	/// <summary>A column vector of any size.</summary>
	public class Vector
	{
		private readonly double[] FValues;
		public Vector(params double[] values) { FValues = (double[])values.Clone(); }
		public int Count { get { return FValues.Length; } }
		public double this[int i] { get { return FValues[i]; } set { FValues[i] = value; } }
	}

	public class Vector3
	{
		public double X, Y, Z;
		public Vector3(double x, double y, double z) { X = x; Y = y; Z = z; }
		public double Length { get { return System.Math.Sqrt(X * X + Y * Y + Z * Z); } }
		public static explicit operator Vector(Vector3 v) { return new Vector(v.X, v.Y, v.Z); }
	}

	/// <summary>A matrix of rows × columns values.</summary>
	public class DenseMatrix
	{
		private readonly double[,] FValues;
		public DenseMatrix(int rows, int columns) { FValues = new double[rows, columns]; }
		public int RowCount { get { return FValues.GetLength(0); } }
		public int ColumnCount { get { return FValues.GetLength(1); } }
		public double this[int row, int column] { get { return FValues[row, column]; } set { FValues[row, column] = value; } }

		public static Vector operator *(DenseMatrix m, Vector v)
		{
			if (m.ColumnCount != v.Count) throw new ArgumentException("Matrix and vector sizes differ");
			double[] r = new double[m.RowCount];
			for (int i = 0; i < m.RowCount; i++)
				for (int j = 0; j < m.ColumnCount; j++) r[i] += m[i, j] * v[j];
			return new Vector(r);
		}
	}
}

namespace Declarations2.Math
{
	using GalreTia.Math.LinAlg;

	/// <summary>A coordinate system: its axes in global coordinates (the rotation is all that is read).</summary>
	public class CoordinateSystem
	{
		public readonly Vector3 X, Y, Z;

		public CoordinateSystem(Vector3 origin, Vector3 x, Vector3 y, Vector3 z, int index)
		{
			X = x; Y = y; Z = z;
		}

		/// <summary>The rotation from local to global coordinates: its columns are the unit axes.</summary>
		public DenseMatrix TransformMatrix
		{
			get
			{
				DenseMatrix m = new DenseMatrix(3, 3);
				Vector3[] axes = { X, Y, Z };
				for (int j = 0; j < 3; j++)
				{
					double l = axes[j].Length;
					if (l == 0) throw new ArgumentException("Coordinate system axis of zero length");
					m[0, j] = axes[j].X / l; m[1, j] = axes[j].Y / l; m[2, j] = axes[j].Z / l;
				}
				return m;
			}
		}
	}
}

namespace GalreTia.Math.Mesh.Components
{
	public static class MesherComponents
	{
		/// <summary>Puts the vertices of every triangle of the mesh in clockwise order.</summary>
		public static void OrderClockwise(this Mesher mesher)
		{
			foreach (Triangle t in mesher.Triangulation)
			{
				double cross = (t.VertexB.X - t.VertexA.X) * (t.VertexC.Y - t.VertexA.Y) - (t.VertexC.X - t.VertexA.X) * (t.VertexB.Y - t.VertexA.Y);
				if (cross > 0)
				{
					Vertex b = t.VertexB;
					t.VertexB = t.VertexC;
					t.VertexC = b;
				}
			}
		}
	}
}
