using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PxMathLib
{
    /// <summary>Where a data set is shown from.</summary>
    public enum DataSetLaunchContext
    {
        MicroServer
    }

    /// <summary>The presentation preset of a data set.</summary>
    public enum DataSetPreset
    {
        BasicData
    }

    /// <summary>A titled set of tables (one column of values per table) handed to the host for plots and tables.</summary>
    public class DataSet
    {
        private readonly List<DataSetTable> tables = new List<DataSetTable>();

        public DataSet(DataSetLaunchContext launchContext, DataSetPreset preset, string title)
        {
            LaunchContext = launchContext;
            Preset = preset;
            Title = title;
        }

        public DataSetLaunchContext LaunchContext { get; private set; }
        public DataSetPreset Preset { get; private set; }
        public string Title { get; private set; }
        public IList<DataSetTable> Tables { get { return tables.AsReadOnly(); } }

        public void AddTable(DataSetTable table)
        {
            if (table != null && !tables.Contains(table))
                tables.Add(table);
        }

        public void ClearTables()
        {
            tables.Clear();
        }
    }

    /// <summary>One named column of values with the unit (variable) id they are stored in.</summary>
    public class DataSetTable
    {
        public List<double> data = new List<double>();

        public DataSetTable(string name, int unitId, string description, DataSet owner)
        {
            Name = name;
            UnitId = unitId;
            Description = description;
            Owner = owner;
        }

        public string Name { get; private set; }
        public int UnitId { get; private set; }
        public string Description { get; private set; }
        public DataSet Owner { get; private set; }
    }

    /// <summary>A vector of values an object hands out as its output.</summary>
    public class Vector : IDisposable
    {
        public List<double> data = new List<double>();

        public void Dispose()
        {
            data.Clear();
        }
    }
}

namespace PxMathLib
{
    // Imported at file level by 007 (ProsperCalculator.cs); the types live in Beldevel.BRIDEVIK.ResolveObj.PxMathLib.
    internal static class PxMathLibNamespace { }
}
