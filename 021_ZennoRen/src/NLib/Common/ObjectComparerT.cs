using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using ZennoRen.NLib.Common;
using System.Reflection;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Implements a generic comparer for objects which support the IComparable interface based on the type T
	/// using the property value specified in the constructor or as string.
	/// </summary>
	///
	/// <remarks>
	/// Can be used as follows:
	/// The following sample creates an ObjectComparerT class and passes it to the Sort method.
	/// 
	/// go: List<PropertyInfo> lPI = new List<PropertyInfo>();
	///		lPI.AddRange( myRecordClassType.GetProperties() );
	///		ObjectComparerT<PropertyInfo> oc = new ObjectComparerT<PropertyInfo>("Name",true);
	///		lPI.Sort(oc);
	///		foreach (PropertyInfo pi in lPI) Console.WriteLine(pi.Name);
	/// </remarks>
	///
	internal class ObjectComparerT<TObject> : Comparer<TObject>
	{
		#region Datamembers

		//the properties of the class TObject to compare
		private System.Reflection.PropertyInfo m_propertyInfo;
		//sort direction
		private bool m_Ascending = true;

		#endregion 
		#region Constructors

		/// <summary>
		/// Uses the property info object propInfo for comparision.
		/// </summary>
		/// <param name="pi">PropertyInfo object to be compared.</param>
		/// <param name="ascending">Ascending or descending sorting.</param>
		public ObjectComparerT(System.Reflection.PropertyInfo pi, bool ascending)
		{
			m_propertyInfo =  pi;
			m_Ascending = ascending;    
		}


		/// <summary>
		/// Uses the property info object propertyName to span a property info object for comparision.
		/// The constructor creates a new property info object from the passes propertyName to use for the comparision.
		/// (weaker performance than constructor with propertyInfo)
		/// </summary>
		/// <param name="propertyName">Name of the property to use for comparision.</param>
		/// <param name="ascending">Ascending or descending sorting.</param>
		public ObjectComparerT(string propertyName, bool ascending)
		{
			// GetProperty returns null for an unknown name. The failure then surfaces only on the
			// first Compare call, not here.
			m_propertyInfo =  typeof(TObject).GetProperty(propertyName);
			m_Ascending = ascending;    
		}

		#endregion
		#region Compare

		///<inheritdoc/>
		public override int Compare(TObject x, TObject y)
		{
			// Nulls sort before all non-null objects. The descending flag does not apply to this
			// ordering.
			if (x == null && y == null) return 0;  // both null
			if (x == null) return -1;
			if (y == null) return 1;
			
			// get value of property to compare from TObject
			IComparable value1= m_propertyInfo.GetValue( x, null ) as IComparable;
			Object value2 = m_propertyInfo.GetValue( y, null );

			if ( value1 == null )
				throw new ArgumentOutOfRangeException( "Object does not support IComparable interface" );

			// use Compare method from IComparable for comparision
			if(m_Ascending)
				return value1.CompareTo(value2);
			else
				return -(value1.CompareTo(value2));
		}//Compare

		#endregion
	}
}
