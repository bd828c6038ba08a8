using System.Collections.Generic;

namespace Beldevel.ResolveMgd
{
    /// <summary>One column of a table shown in a grid: header, cell texts and the unit variable
    /// the values are in (0 for plain values).</summary>
    public class FormDisplayableOneD
    {
        public string hdr = "";
        public List<string> values = new List<string>();
        public int unitId;

        public FormDisplayableOneD() { }

        public FormDisplayableOneD(int unitId) { this.unitId = unitId; }
    }

    /// <summary>A table shown in a grid, column by column.</summary>
    public class FormDisplayableTwoD
    {
        public List<FormDisplayableOneD> columns = new List<FormDisplayableOneD>();
    }

    /// <summary>Cell texts coming back from a grid: data[i] is a column; selectedColumns[i] (when
    /// given) is the table column that data[i] belongs to.</summary>
    public class TwoDSetData
    {
        public List<List<string>> data = new List<List<string>>();
        public List<int> selectedColumns;
    }

    /// <summary>An object whose data can be shown and edited as a table.</summary>
    public interface IFormDisplayableTwoD
    {
        FormDisplayableTwoD GetFormFormattedData();
        void SetFormFormattedData(TwoDSetData dataIn);
    }
}

// Namespaces of the native unit, EOS and GEM libraries that PxFlashCom.cs imports; nothing of
// them is used.
namespace Beldevel.Units.Managed { }
namespace Beldevel.IPMlibs.Units { }
namespace Beldevel.IPMlibs.GEM { }
namespace Beldevel.BRIDEVIK.EOS { }
namespace Beldevel.UnitsMgd { }
