using PxManagedUtils;
using PxUnitsMgd;
using Beldevel.BRIDEVIK.ResolveObj;
using PVTPData;
using PVTPPlantForms;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	/// <summary>Object wrapper for the native correlation result block</summary>
	/// <seealso cref="PVTPPlantForms.CalcResultBlock"/>	
	public class PVTResultBlock : CalcResultBlock
	{
		/// <summary>Unmanaged native pointer of a correlation result block</summary>
		private unsafe NativeResultBlock* _pNativeObj;


		/// <summary>Constructor</summary>
		/// <param name="pData">A pointer to a valid NativeResultBlock struct</param>
		public unsafe PVTResultBlock(NativeResultBlock* pData) : base()
		{
			// The pointer is stored without any check, so the native block must outlive this
			// wrapper.
			this._pNativeObj = pData;
		}
	}
}
