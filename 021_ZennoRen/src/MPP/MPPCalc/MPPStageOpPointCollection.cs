/*
 * Keyed collection of per-stage operating points, with sorting by pressure rise and lookup by
 * stage sequence number.
 */
using System;
using System.Collections.ObjectModel;

using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
	//===========================================================================================
	/// <summary>
	/// Collection für MPPStageOpPoint.
	/// </summary>
	internal sealed class MPPStageOpPointCollection : CollectionBaseT<string, MPPStageOpPoint>
	{
		//-------------------------------------------------------------------------------------

		public MPPStageOpPointCollection()
		{
		}
		
		//-------------------------------------------------------------------------------------

		public void Sort_ByPressRise(bool ascending)
		{
			// The property name comes from the lambda, so the sort key follows any rename of
			// PressRise.
			this.Sort(LinqLib.GetName(
				(MPPStageOpPoint p) => p.PressRise),
			ascending);
		}

		//-------------------------------------------------------------------------------------

		public MPPStageOpPoint Find(int stageSequenceNo)
		{
			// Linear search in the current order. With duplicate sequence numbers the first match
			// wins, and no match returns null.
			foreach (MPPStageOpPoint stageOpPoint in this)
			{
				if (stageOpPoint.StageSequenceNo == stageSequenceNo)
				{
					return stageOpPoint;
				}
			}

			return null;
		}

		//-------------------------------------------------------------------------------------
	}
}
