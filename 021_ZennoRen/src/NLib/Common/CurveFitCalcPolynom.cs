using System;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Represents a polynom of the degree n using least square interpolation.
	/// </summary>
	/// <remarks>
	/// The coefficients k0, k1, ... ,kn are calculated by solving the normal equations
	/// with a Gauss-Jordan elimination using full pivoting.
	/// k0 is the constant term of the polynom, ki is the factor of x^i.
	/// </remarks>
	internal class CurveFitCalcPolynom
	{
		#region Data Members
		//Standard Polynom calculation using gauss method is used
		private double[] m_CalcPointsY;
		private double[] m_ResidualsY;
		private double[] m_Errors;
		private double m_CorrelationCoeff;
		#endregion

		#region Constructor

		public CurveFitCalcPolynom()
		{
		}

		#endregion
		#region Properties

		//adding some properties for inspection of results
		public int CurvePtNo 
		{ get { return m_CurvePtNo; } }

		public double[] CurvePtsX
		{ get { return m_CurvePtsX; } }

		public double[] CurvePtsY
		{ get { return m_CurvePtsY; } }

		public int PolynomDegree 
		{ get { return m_PolynomDegree; } }

		public double[] Coeffs 
		{ get { return m_Coeffs; } }
		#endregion

		#region CalcCoefficient

		#region Data Members
		private int    m_CurvePtNo;
		private double[] m_CurvePtsX, m_CurvePtsY;
		private int    m_PolynomDegree;
		//Results
		private double[] m_Coeffs;
		#endregion

		#region InitCoefficients

		/// <summary>
		/// Calculates the regression polynom with the degree PolynomDegree for the passed X,Y values.
		/// </summary>
		/// <param name="curvePtNo">Number of x-value-pairs.</param>
		/// <param name="curvePtsX">Reference to the array with the x-values.</param>
		/// <param name="curvePtsY">Reference to the array with the y-values.</param>
		/// <param name="polynomDegree">Defines the degree of the polynom to be calculated.</param>
		/// <returns>0 if succeeded, otherwise an error code. The coefficients are stored in Coeffs.</returns>
		public int InitCoefficients(int curvePtNo, double[] curvePtsX, double[] curvePtsY, int polynomDegree)
		{
			// Code 651 means too few points: degree n needs at least n+1 points.
			if (polynomDegree > curvePtNo - 1)
				return 651;

			m_CurvePtNo = curvePtNo;
			m_CurvePtsX    = curvePtsX;
			m_CurvePtsY    = curvePtsY;
			m_PolynomDegree = polynomDegree;

			m_Coeffs = new double[m_PolynomDegree+1];		//constant/coefficients
			m_CalcPointsY = new double[m_CurvePtNo]; //y resultpoints
			m_ResidualsY = new double[m_CurvePtNo];   //residuals
			m_Errors = new double[m_PolynomDegree+1];			//error
			m_CorrelationCoeff=0; //correrlation

			int retc;

			try
			{
				//all arrays are used 1-based
				int polyDeg = m_PolynomDegree + 1;
				double[,] b = new double[polyDeg + 1, polyDeg + 1];
				double[,] c = new double[polyDeg + 1, polyDeg + 1];
				double[]  t = new double[polyDeg + 1];
				double[]  err = new double[polyDeg + 1];
				double[,] m = new double[m_CurvePtNo + 1, polyDeg + 1];
				double[,] rhs = new double[polyDeg + 1, polyDeg + 1];
				double[]  y = new double[polyDeg + 1];
				int[,] pivot = new int[polyDeg + 1, 4];

				//Calculate (new) function values
				for(int i = 1; i <= m_CurvePtNo; i++)
				{
					// Each row holds the powers of x: 1, x, x², and so on.
					m[i,1]= 1;
					for(int j = 2; j <= polyDeg ; j++)
						m[i,j]= m[i, j-1] * m_CurvePtsX[i-1];
				}
				for(int k= 1; k <= polyDeg ; k++)
				{
					for (int j= 1; j <=k; j++)
					{
						b[k,j]=0;
						for(int l=1; l<=m_CurvePtNo; l++)
						{
							// b is the symmetric normal matrix, the sum of x^(j-1) times x^(k-1).
							// y holds the sum of y times x^(k-1).
							b[k,j]=b[k,j]+m[l,j]*m[l,k];
							if (k!=j)
							{b[j,k]= b[k,j];}
						}
					}
					y[k]=0;
					for(int n=1; n<= m_CurvePtNo; n++) 
						y[k]=y[k]+m_CurvePtsY[n-1]*m[n,k];	//y values
				}

				// K0 = 1 means there is one right-hand-side column.
				int K0=1;
				for(int k=1;k<=polyDeg;k++)
				{
					for(int j=1;j<=polyDeg;j++)
						c[k,j]=b[k,j];
					rhs[k,1]=y[k];
					pivot[k,3]=0;
				}
				int Cr=0;
				int CC=0;
				double K4=0.0;
				for(int KR=1;KR<=polyDeg;KR++) 
				{
					double K7=0;
					for(int K1=1;K1<=polyDeg;K1++)
					{
						if(pivot[K1,3]!=1)
						{
							for(int K2=1;K2<=polyDeg;K2++)
							{
								// A column used as pivot twice means the matrix is singular; code
								// 652 is returned.
								if(pivot[K2,3] > 1)
									return 652;
							
								// The "not less than" test selects the last maximum among equal
								// values. If every entry is zero, Cr and CC keep the values from
								// the previous row.
								if(pivot[K2,3]!=1 && !(K7 > Math.Abs(c[K1,K2])))
								{
									Cr=K1;
									CC=K2;
									K7=Math.Abs(c[K1,K2]);
								} 
							}
						}
					}
					pivot[CC,3]=pivot[CC,3]+1;
					pivot[KR,1]=Cr;
					pivot[KR,2]=CC;
					double K3=1;
					//Verarbeitung einer Zeile
					if(Cr!=CC)
					{
						K3=-K3;
						for(int K1=1; K1<=polyDeg; K1++) 
						{
							K4=c[Cr,K1];
							c[Cr,K1]=c[CC,K1];
							c[CC,K1]=K4;
						}
						if(K0>=1)
						{
							for(int K2=1; K2<=K0; K2++)
							{
								K4=rhs[Cr,K2];
								rhs[Cr,K2]=rhs[CC,K2];
								rhs[CC,K2]=K4;
							}
						}
					}
					// A zero pivot means the matrix is singular; code 652 is returned.
					double K5=c[CC,CC];
					if(K5==0)
						return 652;
					K3=K3*K5;
					c[CC,CC]=1;
					for(int K1=1; K1<=polyDeg; K1++)
						c[CC,K1]=c[CC,K1]/K5;
					if(K0>=1)
					{
						for(int K2=1; K2<=K0; K2++)
							rhs[CC,K2]=rhs[CC,K2]/K5;
					}
					for(int K1=1; K1<=polyDeg; K1++)
					{
						if(K1!=CC)
						{
							double K6=c[K1,CC];
							c[K1,CC]=0;
							for(int K2=1; K2<=polyDeg; K2++)
							{
								c[K1,K2]=c[K1,K2]-c[CC,K2]*K6;
							}
							if(K0>=1)
							{
								for(int K2=1; K2<=K0; K2++)
									rhs[K1,K2]=rhs[K1,K2]-rhs[CC,K2]*K6;
							}
						}
					}
				}

				// The column swaps are undone in reverse order to restore the inverse matrix. Its
				// diagonal is used for the coefficient errors.
				for(int K1=1; K1<=polyDeg; K1++) 
				{
					int K2=polyDeg-K1+1;
					if(pivot[K2,1]!=pivot[K2,2]) 
					{
						Cr=pivot[K2,1];
						CC=pivot[K2,2];
						for(int K3=1;K3<=polyDeg;K3++)
						{
							K4=c[K3,Cr];
							c[K3,Cr]=c[K3,CC];
							c[K3,CC]=K4;
						}
					}
				}
				for(int K1=1;K1<=polyDeg;K1++)
				{
					if(pivot[K1,3]!=1)
						return 652;
				}
				for(int K1=1;K1<=polyDeg;K1++)
					t[K1]=rhs[K1,1];
				
				double K8=0;			
				double K9=0;
				double K11=0;
				for(int K1=1; K1<=m_CurvePtNo; K1++) 
				{
					double CS=0;
					for(int Kn=1; Kn<=polyDeg; Kn++)
						CS=CS+t[Kn]*m[K1,Kn];
					// The residual is the fitted value minus the measured value.
					m_ResidualsY[K1-1]= CS-m_CurvePtsY[K1-1];
					m_CalcPointsY[K1-1]=CS;
					K11= K11 + Math.Pow(m_ResidualsY[K1-1],2);
					K8=K8+m_CurvePtsY[K1-1];
					K9=K9+Math.Pow(m_CurvePtsY[K1-1],2);
				} 
				// If all y values are equal, the denominator is 0 and the result is NaN or
				// infinity.
				m_CorrelationCoeff= Math.Sqrt(Math.Abs(1-K11/(K9-K8*K8/m_CurvePtNo)));
				double K12 = 0;
				// With exactly as many points as coefficients there are no degrees of freedom, so
				// the divisor is skipped.
				if (m_CurvePtNo == polyDeg )
					K12 = Math.Sqrt(K11);
				if (m_CurvePtNo != polyDeg )
					K12 = Math.Sqrt( K11/(m_CurvePtNo-polyDeg) );

				//errors of the coefficients
				for(int K1=1; K1<=polyDeg; K1++) 
					err[K1]=K12*Math.Sqrt(Math.Abs(c[K1,K1]));

				for(int K1=0; K1<=m_PolynomDegree; K1++)
				{
					m_Coeffs[K1] = t[K1+1];
					m_Errors[K1] = err[K1+1];
				}
				retc = 0; //succeded
			}
			catch
			{
				retc = -32767;//error
			}

			return retc;
		}//InitCoefficients
		#endregion

		#region Clear

		/// <summary>
		/// Sets the number of points to zero, clears the array lists.
		/// </summary>
		public void Clear()
		{
			m_CurvePtNo = 0;
			m_CurvePtsX = null;
			m_CurvePtsY = null;
			m_Coeffs = null;
			m_PolynomDegree = 0;
		}
		#endregion
		#endregion
		#region Calc Polynom Point
		/// <summary>
		/// Calculation of a function value Y at the x value using the passed polynom given by the coefficients.
		/// </summary>
		/// <param name="xVal">X value to calculate an Y value for using the curve fit calc polynom.</param>
		/// <param name="polynomDegree">Degree of the polynom.</param>
		/// <param name="polynomCoeffs">Coefficents from an already calculated polynom.</param>
		/// <param name="yVal">Reference caller to store the calulated Y value in.</param>
		/// <returns>0 if succeeded, -32766 if the result is not a number, -32767 on error.</returns>
		public static int CalcPolynomPt(double xVal, int polynomDegree, double[] polynomCoeffs, ref double yVal)
		{
			try
			{
				// polynomCoeffs must hold at least polynomDegree+1 entries. A shorter array makes
				// the method return -32767.
				double sum = polynomCoeffs[0];
				for(int i=1; i<=polynomDegree; i++)
				{
					sum += polynomCoeffs[i] * Math.Pow(xVal, i);
				}
				yVal = sum;
				return double.IsNaN(yVal) ? -32766 : 0;
			}
			catch
			{
				return -32767; //error
			}
		}//CalcPolynomPt
		#endregion
	}
}
