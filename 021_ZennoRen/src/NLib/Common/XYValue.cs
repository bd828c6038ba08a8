namespace ZennoRen.NLib.Common
{
	/// <summary>A pair of X and Y values.</summary>
	internal class XYValue
	{
		#region private variables

		private double m_X;
		private double m_Y;

		#endregion

		#region constructors

		/// <summary>Constructor</summary>
		public XYValue(double x, double y)
		{
			// Plain mutable pair; no range or ordering between X and Y is enforced.
			X = x;
			Y = y;
		}

		#endregion

		#region properties

		/// <summary>Property X</summary>
		public double X
		{
			get { return m_X; }
			set { m_X = value; }
		}

		/// <summary>Property Y</summary>
		public double Y
		{
			get { return m_Y; }
			set { m_Y = value; }
		}

		#endregion
	}
}
