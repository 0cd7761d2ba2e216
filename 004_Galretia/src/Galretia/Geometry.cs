// 004's missing geometry records (points in 2D and 3D, segments, triangles) and MathTools.
namespace Galretia
{
	/// <summary>A point or vector in the plane.</summary>
	public struct doublexy
	{
		public double x, y;
		public doublexy(double x, double y) { this.x = x; this.y = y; }
		public static doublexy operator +(doublexy a, doublexy b) { return new doublexy(a.x + b.x, a.y + b.y); }
		public static doublexy operator *(double f, doublexy a) { return new doublexy(f * a.x, f * a.y); }
		/// <summary>Turns this point by alpha radians about the origin.</summary>
		public void Rotate(double alpha)
		{
			double c = System.Math.Cos(alpha), s = System.Math.Sin(alpha), x0 = x;
			x = c * x0 - s * y;
			y = s * x0 + c * y;
		}
	}

	/// <summary>A point or vector in space.</summary>
	public struct doublexyz
	{
		public double x, y, z;
		public doublexyz(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
		public static doublexyz operator +(doublexyz a, doublexyz b) { return new doublexyz(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static doublexyz operator *(double f, doublexyz a) { return new doublexyz(f * a.x, f * a.y, f * a.z); }
	}

	/// <summary>A segment in space.</summary>
	public struct T2DoubleXYZ
	{
		public doublexyz P1, P2;
	}

	/// <summary>A triangle in space.</summary>
	public struct TTriangle
	{
		public doublexyz S1, S2, S3;
	}

	/// <summary>A triangle in the plane.</summary>
	public struct TTriangle2D
	{
		public doublexy S1, S2, S3;
	}

	public static class MathTools
	{
		/// <summary>x³.</summary>
		public static double sqr3(double x) { return x * x * x; }
	}
}
