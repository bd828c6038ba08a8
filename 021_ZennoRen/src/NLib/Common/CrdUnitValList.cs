/*
 * Gathers the unit values of an axis in two lists, main values and sub values, plus a decimal
 * position that is only stored for callers. MinUnitVal and MaxUnitVal return the first and last
 * main value in the order they were added, with no sorting, so they are the extremes only when
 * values are added in ascending order; both give 0 when no main value exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Holder for unit values of a log axis.
	/// </summary>
	internal class CrdUnitValList
	{
		private List<double> m_UnitValList = new List<double>();
		private List<double> m_SubUnitValList = new List<double>();
		private int m_DecimalPosition;
		#region Constructor
		//=====================================================
		/// <summary>
		/// Constructor for CrdUnitValList class.
		/// </summary>
		public CrdUnitValList()
		{
		}
		#endregion
		#region Method
		//=====================================================
		public void AddUnitVal(double unitVal)
		{
			m_UnitValList.Add(unitVal);
		}
		public void AddSubUnitVal(double subUnitVal)
		{
			m_SubUnitValList.Add(subUnitVal);
		}
		public double MinUnitVal
		{
			get
			{
				if (m_UnitValList.Count <= 0) return 0;
				return m_UnitValList[0];
			}
		}
		public double MaxUnitVal
		{
			get
			{
				if (m_UnitValList.Count <= 0) return 0;
				return m_UnitValList[m_UnitValList.Count-1];
			}
		}
		public int DecimalPosition
		{
			get { return m_DecimalPosition; }
		}
		public void SetDecimalPosition(int decimalPosition)
		{
			m_DecimalPosition = decimalPosition;
		}
		public List<double> AllUnitValues
		{
			get
			{
				List<double> retValues = new List<double>(m_UnitValList);
				if (m_SubUnitValList.Count > 0)
				{
					retValues.AddRange(m_SubUnitValList);
					// Example: main values 1, 10, 100 with sub values 2, 5 give 1, 2, 5, 10, 100.
					retValues.Sort();
				}
				return retValues;
			}
		}
		#endregion
	}
}
