/*
 * This part of WrkReflector resolves directories and starts property population. The constructor
 * stores the two read flags and takes execDirectory from the executing assembly. It finds
 * sourceDirectory through a chain of fallbacks, each in its own try that swallows errors, and
 * creates the shared directory list if it is still missing. SparcelyPopulateRecursiveProperties
 * starts populatePropertiesRecursively with an empty path and an empty type-to-format map.
 */
using System;
using PxManagedUtils;

namespace WrkNativeToMgd
{
	public partial class WrkReflector
	{
		private bool readGraphicalResources;
		private bool readUnattributed;
		private string execDirectory;
		private string sourceDirectory;
		/// <summary>
		/// Static, so every instance shares it. It is created by the first constructor call that
		/// succeeds in building it.
		/// </summary>
		static private WrkBeldevelDirectories beldevelDirectories = null;

		/// <summary>
		/// FlattenHierarchy adds public static members declared on base classes to those found.
		/// </summary>
		public static System.Reflection.BindingFlags MethodBindingFlags = System.Reflection.BindingFlags.Instance
			| System.Reflection.BindingFlags.Static
			| System.Reflection.BindingFlags.Public
			| System.Reflection.BindingFlags.FlattenHierarchy;

		public static System.Collections.Generic.List<string> GsReservedAssemblies = new System.Collections.Generic.List<string>();

		public WrkReflector(bool readall, bool readGraphics)
		{
			readUnattributed = readall;
			readGraphicalResources = readGraphics;
			// obtaining the **executive** directory of this assembly
			try
			{
				if (System.Reflection.Assembly.GetExecutingAssembly() != null)
				{
					// If this throws, execDirectory stays null.
					execDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
				}
			}
			catch (Exception)
			{
			}

			// Obtaining source (the client basically) assembly directory
			// This will help to look for beldevel assemblies that the client is needing.
			try
			{
				// GetEntryAssembly is null when the process was not started from a managed
				// executable, which leaves the fallbacks below to fill the value.
				if (System.Reflection.Assembly.GetEntryAssembly() != null)
					sourceDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
			}
			catch (Exception)
			{
			}

			// the above fetching directory is failed. Let's try to grab the AppDomain properties
			try
			{
				// Here an empty value also triggers the fallback. The later checks replace only
				// null, so an empty BaseDirectory is kept.
				if (string.IsNullOrEmpty(sourceDirectory) && AppDomain.CurrentDomain != null)
					sourceDirectory = AppDomain.CurrentDomain.BaseDirectory;
			}
			catch (Exception)
			{
			}

			// ... for the last chance, does a wild guess
			try
			{
				if (sourceDirectory == null)
					sourceDirectory = Environment.CurrentDirectory;

				// After this step sourceDirectory is non-null, unless reading the current
				// directory threw.
				if (sourceDirectory == null)
					sourceDirectory = string.Empty;
			}
			catch (Exception)
			{
			}

			try
			{
				// If creation throws, the field stays null and the next constructor tries again.
				if (beldevelDirectories == null)
					beldevelDirectories = new WrkBeldevelDirectories();
			}
			catch (Exception)
			{
			}
		}

		public unsafe void SparcelyPopulateRecursiveProperties(CWrkVarProperties* pclProp, Type t, bool bExposeValuePropertyAsHidden)
		{
			// A null property set or a null type makes the call do nothing.
			if (pclProp == null || t == null)
				return;
			System.Collections.Generic.Dictionary<Type, int[]> dictFormat;
			// A fresh path list and a fresh type map for each call keep separate calls from
			// sharing state.
			System.Collections.Generic.List<int> lstPath = new System.Collections.Generic.List<int>();
			dictFormat = new System.Collections.Generic.Dictionary<Type, int[]>();
			populatePropertiesRecursively(pclProp, lstPath, dictFormat, pclProp, t, bExposeValuePropertyAsHidden, true);
		}

		public string ExecDirectory
		{
			get { return execDirectory; }
		}

		public string SourceDirectory
		{
			get
			{
				return sourceDirectory;
			}
		}

		public System.Collections.Generic.List<string> BeldevelDirectories
		{
			// Depends on the shared WrkBeldevelDirectories having been created by a constructor.
			get { return beldevelDirectories.AllDirectories; }
		}
	}
}
