/*
 * Holds one connection's blend rate in four bases (mole, mass, oil and gas), with rateType
 * choosing the active one. PopulateFromFlash fills the active basis from a flash result.
 * GetRateAndUnit hands back a writable reference to that field along with its unit id. DataServer
 * exchanges every field through the open-server interface in a fixed order.
 */
namespace Beldevel.BRIDEVIK.ResolveObj
{
	public class BlendData : RslvOpenServerObj
	{
		public RslvDataObj obj;

		public string conName;

		public double moleRate;

		public double massRate;

		public double oilRate;

		public double gasRate;

		/// <summary>
		/// 1 selects mass, 2 oil and 3 gas; GetVariableName and GetRateAndUnit treat 0 and any
		/// other value as mole.
		/// </summary>
		public int rateType;

		public BlendData(RslvDataObj conObj, string name)
		{
			this.obj = conObj;
			// string.Copy throws if name is null.
			this.conName = string.Copy(name);
			this.moleRate = 0.0;
			this.massRate = 0.0;
			this.oilRate = 0.0;
			this.gasRate = 0.0;
			this.rateType = 0;
		}

		public BlendData()
		{
		}

		public void PopulateFromFlash(PxFlashCom src)
		{
			// Zero or NA flash values leave the stored rate unchanged. Any basis other than 2 or 3
			// stores the mass rate and derives the mole rate from it, so both stay consistent.
			int basis = this.rateType;
			if (basis == 2)
			{
				if (src.QoilPassed != 0.0 && RslvConstants.IsNotNA(src.QoilPassed))
				{
					this.oilRate = src.QoilPassed;
				}
			}
			else if (basis == 3)
			{
				if (src.QgasPassed != 0.0 && RslvConstants.IsNotNA(src.QgasPassed))
				{
					this.gasRate = src.QgasPassed;
				}
			}
			else if (src.QmassPassed != 0.0 && RslvConstants.IsNotNA(src.QmassPassed))
			{
				this.massRate = src.QmassPassed;
				this.moleRate = PxFlashCom.EOSFlashCalcNumberMoles(src, (ResolveObjDouble)src.QmassPassed);
			}
		}

		public string GetVariableName()
		{
			switch (this.rateType)
			{
			case 1:
				return "ResObj.BlendData.Var.mass";
			case 2:
				return "ResObj.BlendData.Var.oil";
			case 3:
				return "ResObj.BlendData.Var.gas";
			default:
				return "ResObj.BlendData.Var.mole";
			}
		}

		public ref double GetRateAndUnit(ref int unit)
		{
			return ref this.GetRateAndUnit(this.rateType, ref unit);
		}

		/// <summary>
		/// Returns a ref so the caller can edit the chosen field in place; unit gets the same id
		/// DataServer uses for that field, e.g. type 2 yields 12122 and oilRate.
		/// </summary>
		public ref double GetRateAndUnit(int type, ref int unit)
		{
			if (type == 1)
			{
				unit = 12120;
				return ref this.massRate;
			}
			if (type == 2)
			{
				unit = 12122;
				return ref this.oilRate;
			}
			if (type == 3)
			{
				unit = 12123;
				return ref this.gasRate;
			}
			unit = 12121;
			return ref this.moleRate;
		}

		public override int DataServer(RslvOpenServerData osData)
		{
			// Each exchange runs only after the previous one returned 0; the first nonzero code is
			// returned and the later fields are skipped.
			int ret = osData.ds(ResourceStrings.GetString(40191), ref this.moleRate, new RslvOpenServerVarID(base.ContextId, 12121));
			if (ret == 0)
			{
				ret = osData.ds(ResourceStrings.GetString(40166), ref this.massRate, new RslvOpenServerVarID(base.ContextId, 12120));
				if (ret == 0)
				{
					ret = osData.ds(ResourceStrings.GetString(40180), ref this.oilRate, new RslvOpenServerVarID(base.ContextId, 12122));
					if (ret == 0)
					{
						ret = osData.ds(ResourceStrings.GetString(40140), ref this.gasRate, new RslvOpenServerVarID(base.ContextId, 12123));
						if (ret == 0)
						{
							ret = osData.ds(ResourceStrings.GetString(40585), ref this.rateType, new RslvOpenServerVarID(base.ContextId, 12130));
							if (ret == 0)
							{
								ret = osData.ds(ResourceStrings.GetString(40606), ref this.conName, new RslvOpenServerVarID(base.ContextId, 12131));
							}
						}
					}
				}
			}
			return ret;
		}

		public override string GetDataServerLabel()
		{
			return this.conName;
		}
	}
}
