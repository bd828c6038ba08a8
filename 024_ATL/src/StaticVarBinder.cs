/*
 * A serialization binder that resolves a type by the simple name of its assembly among the
 * assemblies already loaded, ignoring version, culture and key. It returns null when nothing
 * matches or when a step throws.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Reflection;

public class StaticVarBinder : SerializationBinder
{
   public override Type BindToType(string assemblyName, string typeName)
   {
        Type t = null;
        try
        {
            // reach into assembly map
            string k = assemblyName.Split(',')[0];
            Assembly[] assembliesLoaded = AppDomain.CurrentDomain.GetAssemblies();
            for (int q = 0; q < assembliesLoaded.Length; ++q)
            {
                Assembly a = assembliesLoaded[q];
                if (a.FullName.Split(',')[0] == k)
                {
                    t = a.GetType(typeName);
                    // The first loaded assembly with a matching name ends the search, even if
                    // GetType finds no such type in it.
                    break;
                }
            }
        }
        catch (Exception)
        {
        }
        return t;
   }
};
