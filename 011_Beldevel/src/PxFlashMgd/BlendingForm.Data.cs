using System;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;

namespace PxFlashMgd
{
    public partial class BlendingForm
    {
        /// <summary>
        /// Fills the grid with one row per blend source: its name, rate type, the rate of that
        /// type in user units, and the unit name; then the upstream option.
        /// </summary>
        private void LoadData()
        {
            CompositionBlend obj = (CompositionBlend)_rslvObj;
            LoadVariableIds();
            _sourceGrid.Rows.Clear();
            for (int j = 0; j < obj.blendData.Count; j++)
            {
                BlendData d = obj.blendData[j];
                int unit = 0;
                double value = d.GetRateAndUnit(ref unit);
                string unitName = "";
                if (obj.unitSystem != null)
                {
                    value = obj.unitSystem.FieldToUser(unit, value, 1);
                    PxUnitInfo unitInfo = new PxUnitInfo();
                    obj.unitSystem.GetUnitInformation((uint)unit, unitInfo, 1);
                    unitName = unitInfo.UnitName;
                }
                int type = d.rateType >= 0 && d.rateType < RateType.Items.Count ? d.rateType : 0;
                _sourceGrid.Rows.Add(d.conName, RateType.Items[type], value.ToString(), unitName);
            }
            _populateFromUpStream.Checked = obj.populateFromUpstream;
        }
    }
}
