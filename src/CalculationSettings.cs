using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Calculation settings for a branch: a list of points, an uncertainty switch, a dependence method
/// and 57 numeric fields.
/// </summary>
internal class CalculationSettings
{
	/// <summary>
	/// Points are copied into new Point3D objects so the two settings never share a point.
	/// </summary>
	public void CopyFrom(CalculationSettings other)
	{
		this.Points.Clear();
		for (int i = 0; i < other.Points.Count; i++)
		{
			Point3D point = new Point3D();
			point.CopyFrom(other.Points[i]);
			this.Points.Add(point);
		}
		// Every ErrorFactor field from 0 to 56 must appear here; a new field left out of this list
		// is silently not copied.
		this.ErrorFactor4 = other.ErrorFactor4;
		this.UseUncertainty = other.UseUncertainty;
		this.Method = other.Method;
		this.ErrorFactor5 = other.ErrorFactor5;
		this.ErrorFactor7 = other.ErrorFactor7;
		this.ErrorFactor6 = other.ErrorFactor6;
		this.ErrorFactor8 = other.ErrorFactor8;
		this.ErrorFactor0 = other.ErrorFactor0;
		this.ErrorFactor55 = other.ErrorFactor55;
		this.ErrorFactor56 = other.ErrorFactor56;
		this.ErrorFactor24 = other.ErrorFactor24;
		this.ErrorFactor33 = other.ErrorFactor33;
		this.ErrorFactor42 = other.ErrorFactor42;
		this.ErrorFactor25 = other.ErrorFactor25;
		this.ErrorFactor34 = other.ErrorFactor34;
		this.ErrorFactor43 = other.ErrorFactor43;
		this.ErrorFactor26 = other.ErrorFactor26;
		this.ErrorFactor35 = other.ErrorFactor35;
		this.ErrorFactor44 = other.ErrorFactor44;
		this.ErrorFactor10 = other.ErrorFactor10;
		this.ErrorFactor13 = other.ErrorFactor13;
		this.ErrorFactor14 = other.ErrorFactor14;
		this.ErrorFactor15 = other.ErrorFactor15;
		this.ErrorFactor12 = other.ErrorFactor12;
		this.ErrorFactor2 = other.ErrorFactor2;
		this.ErrorFactor30 = other.ErrorFactor30;
		this.ErrorFactor39 = other.ErrorFactor39;
		this.ErrorFactor48 = other.ErrorFactor48;
		this.ErrorFactor31 = other.ErrorFactor31;
		this.ErrorFactor40 = other.ErrorFactor40;
		this.ErrorFactor49 = other.ErrorFactor49;
		this.ErrorFactor32 = other.ErrorFactor32;
		this.ErrorFactor41 = other.ErrorFactor41;
		this.ErrorFactor50 = other.ErrorFactor50;
		this.ErrorFactor21 = other.ErrorFactor21;
		this.ErrorFactor22 = other.ErrorFactor22;
		this.ErrorFactor23 = other.ErrorFactor23;
		this.ErrorFactor20 = other.ErrorFactor20;
		this.ErrorFactor9 = other.ErrorFactor9;
		this.ErrorFactor1 = other.ErrorFactor1;
		this.ErrorFactor3 = other.ErrorFactor3;
		this.ErrorFactor27 = other.ErrorFactor27;
		this.ErrorFactor36 = other.ErrorFactor36;
		this.ErrorFactor45 = other.ErrorFactor45;
		this.ErrorFactor28 = other.ErrorFactor28;
		this.ErrorFactor37 = other.ErrorFactor37;
		this.ErrorFactor46 = other.ErrorFactor46;
		this.ErrorFactor29 = other.ErrorFactor29;
		this.ErrorFactor38 = other.ErrorFactor38;
		this.ErrorFactor47 = other.ErrorFactor47;
		this.ErrorFactor51 = other.ErrorFactor51;
		this.ErrorFactor11 = other.ErrorFactor11;
		this.ErrorFactor54 = other.ErrorFactor54;
		this.ErrorFactor17 = other.ErrorFactor17;
		this.ErrorFactor18 = other.ErrorFactor18;
		this.ErrorFactor19 = other.ErrorFactor19;
		this.ErrorFactor16 = other.ErrorFactor16;
		this.ErrorFactor52 = other.ErrorFactor52;
		this.ErrorFactor53 = other.ErrorFactor53;
	}

	public CalculationSettings()
	{
	}

	public List<Point3D> Points = new List<Point3D>();

	public double ErrorFactor0;

	public double ErrorFactor1;

	public double ErrorFactor2;

	public double ErrorFactor3;

	public double ErrorFactor4;

	public double ErrorFactor5;

	public double ErrorFactor6;

	public double ErrorFactor7;

	public double ErrorFactor8;

	public double ErrorFactor9;

	public bool UseUncertainty;

	public double ErrorFactor10;

	public double ErrorFactor11;

	public AnalysisState.DependenceMethod Method;

	public double ErrorFactor12;

	public double ErrorFactor13;

	public double ErrorFactor14;

	public double ErrorFactor15;

	public double ErrorFactor16;

	public double ErrorFactor17;

	public double ErrorFactor18;

	public double ErrorFactor19;

	public double ErrorFactor20;

	public double ErrorFactor21;

	public double ErrorFactor22;

	public double ErrorFactor23;

	public double ErrorFactor24;

	public double ErrorFactor25;

	public double ErrorFactor26;

	public double ErrorFactor27;

	public double ErrorFactor28;

	public double ErrorFactor29;

	public double ErrorFactor30;

	public double ErrorFactor31;

	public double ErrorFactor32;

	public double ErrorFactor33;

	public double ErrorFactor34;

	public double ErrorFactor35;

	public double ErrorFactor36;

	public double ErrorFactor37;

	public double ErrorFactor38;

	public double ErrorFactor39;

	public double ErrorFactor40;

	public double ErrorFactor41;

	public double ErrorFactor42;

	public double ErrorFactor43;

	public double ErrorFactor44;

	public double ErrorFactor45;

	public double ErrorFactor46;

	public double ErrorFactor47;

	public double ErrorFactor48;

	public double ErrorFactor49;

	public double ErrorFactor50;

	public double ErrorFactor51;

	public double ErrorFactor52;

	public double ErrorFactor53;

	public double ErrorFactor54;

	public double ErrorFactor55;

	public double ErrorFactor56;
}
