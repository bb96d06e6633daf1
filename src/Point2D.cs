/*
 * Mutable point of double coordinates, plus a helper that rotates points in place.
 */
using System;

internal class Point2D
{
	public double X;

	public double Y;

	public Point2D()
	{
	}

	public Point2D(double x, double y)
	{
		X = x;
		Y = y;
	}

	public void CopyFrom(Point2D other)
	{
		X = other.X;
		Y = other.Y;
	}

	/// <summary>
	/// Rotates the first count points by angle radians around points[0], which stays fixed; zero
	/// angle leaves them untouched. With pivot (0,0), angle π/2 moves (1,0) to (0,1).
	/// </summary>
	public static void RotatePoints(int count, double angle, Point2D[] points)
	{
		if (angle != 0.0)
		{
			double num = Math.Cos(angle);
			double num2 = Math.Sin(angle);
			double num3 = points[0].X;
			double num4 = points[0].Y;
			double num5;
			double num6;
			for (int i = 0; i < count; i++)
			{
				num5 = points[i].X - num3;
				num6 = points[i].Y - num4;
				points[i].X = num5 * num - num6 * num2 + num3;
				points[i].Y = num5 * num2 + num6 * num + num4;
			}
		}
	}
}
