/*
 * Works out the executing-assembly directory and a source directory when constructed. Each lookup
 * step swallows its own exceptions, and the source directory falls back through several sources. A
 * static directory service is created once and shared by all instances.
 * SparcelyPopulateRecursiveProperties starts each call with empty work collections and hands the
 * walk to ChewOtherContainers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PxManagedUtils.Units;
using GraphicsInterfaceAPI;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

namespace WrkNativeToMgd
{
    public partial class WrkReflector
    {
        private bool bReadGraphics;
        private bool bReadAll;

        private string execDir;
        private string sourceDir;
        /// <summary>
        /// Shared by all instances. It is created by the first constructor call that finds it null.
        /// </summary>
        private static PxManagedUtils.WrkBeldevelDirectories allDirSvc = null;
        /// <summary>
        /// Selects public static and instance members, including public static members inherited
        /// from base types.
        /// </summary>
        public static BindingFlags MethodBindingFlags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy | BindingFlags.Instance;
        public static List<string> GsReservedAssemblies = new List<string>();


        public WrkReflector(bool readall, bool readGraphics)
        {
            bReadAll = readall;
            bReadGraphics = readGraphics;
            try
            {
                // execDir stays null if this lookup throws.
                if (Assembly.GetExecutingAssembly() != null)
                    execDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            catch (Exception) { }

            try
            {
                // GetEntryAssembly returns null when the process was started from unmanaged code,
                // so sourceDir may still be null after this step.
                if (Assembly.GetEntryAssembly() != null)
                    sourceDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            }
            catch (Exception) {}

            try
            {
                // Falls back to the application base directory when sourceDir is null or empty.
                if(String.IsNullOrEmpty(sourceDir) && AppDomain.CurrentDomain != null)
                    sourceDir = AppDomain.CurrentDomain.BaseDirectory;
            }
            catch (Exception) {}

            try
            {
                // Falls back to the current directory only when sourceDir is null, not when it is
                // empty. The final check means sourceDir ends up non-null.
                if(sourceDir == null)
                    sourceDir = Environment.CurrentDirectory;
                if (sourceDir == null)
                    sourceDir = String.Empty;
            }
            catch (Exception) 
            {}

            try
            {
                if (allDirSvc == null)
                    allDirSvc = new PxManagedUtils.WrkBeldevelDirectories();
             }
            catch (Exception) {}
        }

        public String ExecDirectory
        {
        	get { 
                return execDir; 
            }
        }

        public String SourceDirectory
        {
        	get { 
                return sourceDir; 
            }
        }

        public List<String> BeldevelDirectories
        {
        	get { 
                // If creating allDirSvc threw in the constructor, the field is null here and
                // reading this property throws.
                return allDirSvc.AllDirectories; 
            }
        }

        unsafe public void SparcelyPopulateRecursiveProperties(NativePropertyList*pclProp, Type t, bool bExposeValuePropertyAsHidden)
        {
            // Returns without doing anything when the property list or the type is null.
            if (pclProp == null || t == null)
                return;

            // The collections are new on each call, so nothing carries over between calls. pclProp
            // is passed twice and the last argument is true.
            Dictionary<Type, int[]> dictTypeCollections = new Dictionary<Type, int[]>();
            List<int> iRelativeOffset = new List<int>();
                 
            ChewOtherContainers(pclProp, iRelativeOffset, dictTypeCollections, pclProp, t, bExposeValuePropertyAsHidden, true);
        }   
    }
}
