using PxManagedUtils;
using PxUnitsMgd;
using Beldevel.BRIDEVIK.ResolveObj;
using PVTPData;
using PVTPPlantForms;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	/// <summary>Object wrapper for the native result line structure.</summary>
	/// <remarks>This class provides access to a resolve's result line</remarks>
	/// <seealso cref="PVTPPlantForms.CalcResultLine"/>
	public class PVTResultLine : CalcResultLine
	{
		/// <summary>Unmanaged native pointer of a result stage</summary>
		private unsafe NativeResultLine* _pNativeObj;


		/// <summary>Constructor</summary>
		/// <param name="pData">A pointer to a valid NativeResultLine struct</param>
		public unsafe PVTResultLine(NativeResultLine* pData) : base()
		{
			// The pointer is stored as given and not checked, so the caller must keep the native
			// struct alive for as long as this wrapper is used.
			this._pNativeObj = pData;
		}		
	}
}
