using System;
using System.Collections.Generic;
using System.Reflection;

namespace WrkNativeToMgd
{
    public partial class WrkReflector
    {
        /// <summary>
        /// Adds the reflected properties of t under pclParent, then descends into each property's type (or the element type of
        /// its Item indexer). A type met again is linked to the index path where it was first expanded, which ends cycles.
        /// </summary>
        private unsafe void populatePropertiesRecursively(CWrkVarProperties* pclRoot, List<int> oldIPath, Dictionary<Type, int[]> alreadyDone, CWrkVarProperties* pclParent, Type t, bool bExposeValuePropertyAsHidden, bool bTopLevel)
        {
            int[] donePath;
            if (alreadyDone.TryGetValue(t, out donePath))
            {
                Module1.LinkVarProperties(pclRoot, pclParent, donePath, donePath.Length);
                return;
            }
            alreadyDone[t] = oldIPath.ToArray();

            List<PropertyInfo> props = new List<PropertyInfo>();
            Module1.CollectReflectedProperties(t, props);
            for (int i = 0; i < props.Count; i++)
            {
                PropertyInfo info = props[i];
                bool hidden = bTopLevel && bExposeValuePropertyAsHidden && info.Name == "Value";
                CWrkVarProperties* pclChild = Module1.AddVarProperty(pclParent, info.Name, info.PropertyType.FullName, info.CanWrite, hidden);
                if (pclChild == null)
                    continue;

                bool bSimple = info.PropertyType.IsPrimitive || info.PropertyType.IsEnum || info.PropertyType == typeof(string);
                Type tItem;
                Type tNext = Module1.GetIndexedItemType(info, bSimple, out tItem) && tItem != null ? tItem : (bSimple ? null : info.PropertyType);
                if (tNext == null)
                    continue;

                List<int> newIPath = new List<int>(oldIPath);
                newIPath.Add(i);
                populatePropertiesRecursively(pclRoot, newIPath, alreadyDone, pclChild, tNext, bExposeValuePropertyAsHidden, false);
            }
        }
    }
}
