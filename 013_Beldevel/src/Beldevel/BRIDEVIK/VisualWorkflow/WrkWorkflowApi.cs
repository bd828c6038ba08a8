/*
 * Defines plain data holders for type and method renaming maps, user metadata, environment
 * variables and environments, plus part of a partial class around a native workflow pointer,
 * pInner. Assigning Environment stores it and then pushes its assemblies and variables into the
 * workflow through SetupInternalEnvironment. Most public methods pass the call to a Glo2Interface
 * function on pInner, and many of them return a default value when pInner is null. The
 * CreateWorkflow and LoadWorkflow overloads fill in defaults and call the WithUnits methods.
 * Dispose(true) calls ReleaseResources, while the finalizer path calls only FreePointers.
 */
namespace Beldevel.BRIDEVIK.VisualWorkflow
{
    using Beldevel.BRIDEVIK.PxSimpleScripting;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.Expando;

    /// <summary>
    /// One renaming pair from a source type name to a target type name, collected in
    /// PxVisualWorkflowTypeAndMethodMap.variableMap.
    /// </summary>
    public class PxVisualWorkflowTypeMapEntry
    {
        public string typeFrom;
        public string typeTo;

        public PxVisualWorkflowTypeMapEntry(string _typeFrom, string _typeTo)
        {
            this.typeFrom = _typeFrom;
            this.typeTo = _typeTo;
        }
    }

    public class PxVisualWorkflowMethodMapEntry
    {
        public string typeFrom;
        public string typeTo;
        public string methodFrom;
        public string methodTo;
        public string assemblyTo;

        /// <summary>
        /// The parameters come in the order source type, source method, target type, target method,
        /// target assembly, which is not the order of the fields above.
        /// </summary>
        public PxVisualWorkflowMethodMapEntry(string _typeFrom, string _methodFrom, string _typeTo, string _methodTo, string _assemblyTo)
        {
            this.typeFrom = _typeFrom;
            this.typeTo = _typeTo;
            this.methodFrom = _methodFrom;
            this.methodTo = _methodTo;
            this.assemblyTo = _assemblyTo;
        }
    }

    /// <summary>
    /// Both lists start empty and are reached through PxVisualWorkflow.TypeAndMethodMap.
    /// </summary>
    public class PxVisualWorkflowTypeAndMethodMap
    {
        public List<PxVisualWorkflowTypeMapEntry> variableMap = new List<PxVisualWorkflowTypeMapEntry>();
        public List<PxVisualWorkflowMethodMapEntry> methodMap = new List<PxVisualWorkflowMethodMapEntry>();
    }

    public class PxVisualWorkflowUserData
    {
        public string author;
        public string company;
        public string description;
        /// <summary>
        /// Both constructors create an empty dictionary, so a newly built instance never has a null
        /// metaData.
        /// </summary>
        public Dictionary<string, string> metaData;

        public PxVisualWorkflowUserData(string _author, string _company, string _description)
        {
            this.author = _author;
            this.company = _company;
            this.description = _description;
            this.metaData = new Dictionary<string, string>();;
        }

        public PxVisualWorkflowUserData()
        {
            this.metaData = new Dictionary<string, string>();;
        }
    }

    /// <summary>
    /// The debugger shows only the variable name for each entry.
    /// </summary>
    [DebuggerDisplay("Name: {name}")]
    public class PxVisualWorkflowEnvironmentVariable
    {
        public string name;
        public string category;
        /// <summary>
        /// The value is held as an object and passed unchanged to AddConstVariable together with
        /// category and readOnly.
        /// </summary>
        public object variable;
        public bool readOnly;

        public PxVisualWorkflowEnvironmentVariable(string _name, string _category, object _var, bool _readOnly)
        {
            this.name = _name;
            this.variable = _var;
            this.category = _category;
            this.readOnly = _readOnly;
        }
    }

    /// <summary>
    /// A set of assemblies and variables that is applied to a workflow when it is assigned to
    /// PxVisualWorkflow.Environment.
    /// </summary>
    public class PxVisualWorkflowEnvironment
    {
        /// <summary>
        /// Defaults to false. The two-list constructor sets it to true, and the parameterless
        /// constructor leaves it false.
        /// </summary>
        protected bool visual = false;
        public List<string> assemblies;
        public List<PxVisualWorkflowEnvironmentVariable> variables;

        public PxVisualWorkflowEnvironment(List<string> _assemblies, List<PxVisualWorkflowEnvironmentVariable> _variables, bool _visual)
        {
            this.assemblies = _assemblies;
            this.variables = _variables;
            this.visual = _visual;
        }

        public PxVisualWorkflowEnvironment(List<string> _assemblies, List<PxVisualWorkflowEnvironmentVariable> _variables)
        {
            this.assemblies = _assemblies;
            this.variables = _variables; ;
            this.visual = true;
        }

        /// <summary>
        /// Leaves both lists null. SetupInternalEnvironment skips null lists, so assigning this
        /// environment loads nothing.
        /// </summary>
        public PxVisualWorkflowEnvironment()
        {
        }

        /// <summary>
        /// The Environment setter passes this value to SetupInternalEnvironment, which uses it as
        /// the loadGraphics argument when loading assemblies.
        /// </summary>
        public bool IsVisual()
        {
            return visual;
        }
    }

    public partial class PxVisualWorkflow : IDisposable
    {
        /// <summary>
        /// Appended to a signer name to build the temporary signature used by TemporarySign and
        /// RemoveTemporarySign.
        /// </summary>
        public static string TemporaryGUID = "8AD90269-2E05-4C82-93EA-795840C4C05B";
        /// <summary>
        /// This is a verbatim string, so backslashes are literal and the doubled quote yields a
        /// single quote character.
        /// </summary>
        public static string InvalidVariableChars = @"\/:*?\<>|\"",";

        private InitContext m_pclInternalGetParams;
        private GCHandle m_iGCHandle;

        private VariableSet m_pclInternalSetParams;
        private GCHandle m_iGCHandleSetter;

        private ScriptHost m_pclInternalLogParams;
        private GCHandle m_iGCHandleLogger;

        private PxVisualWorkflowEnvironment m_clEnvironment = null;

        private object m_pclDataLock = null;
        private bool m_bDataLocked = false;
        private unsafe NativeBool* m_cLockedDataCB;

        public CmdDelegate DoCmdCB;
        public LogDelegate LogCB;
        public WorkflowEvent WorkflowEvtCB;

        public WorkflowEvent2 WorkflowEvtWithDataCB;

        /// <summary>
        /// Native workflow handle. Methods that test it for null return 0 or false instead of
        /// calling native code.
        /// </summary>
        public unsafe NativeWorkflow* pInner;
        private PxVisualWorkflowTypeAndMethodMap varMap;
        private WrkWorkflowList m_vWrkWorkflowList = null;

        public PxVisualWorkflowTypeAndMethodMap TypeAndMethodMap
        {
            get { return varMap; }

            set { varMap = value; }
        }

        public PxVisualWorkflowEnvironment Environment
        {
            get { return m_clEnvironment; }

            // The field is assigned before setup so SetupInternalEnvironment reads the new
            // environment. A null value throws a NullReferenceException at IsVisual after the
            // field has already been replaced.
            set { this.m_clEnvironment = value; SetupInternalEnvironment(value.IsVisual()); }
        }

        public WrkWorkflowList WorkflowList
        {
            get { return m_vWrkWorkflowList; }

            set { this.m_vWrkWorkflowList = value; }
        }

        private bool m_bUseInitialisationContext = false;
        public bool UseInitialisationContext
        {
            get { return m_bUseInitialisationContext; }
            set { this.m_bUseInitialisationContext = value; }
        }

        private bool m_bLoadTypesOnLoadWorkflow = false;
        public bool LoadTypesOnLoadWorkflow
        {
            get { return m_bLoadTypesOnLoadWorkflow; }
            set { this.m_bLoadTypesOnLoadWorkflow = value; }
        }

        /// <summary>
        /// Each variable is deleted and then re-added, so an existing variable with the same name
        /// is replaced instead of duplicated. Error text lands in a local that is overwritten on
        /// each call and never returned.
        /// </summary>
        public void AddEnvironmentVariables(List<PxVisualWorkflowEnvironmentVariable> variables)
        {
            String err = null;
            foreach (PxVisualWorkflowEnvironmentVariable var in variables)
            {
                DeleteVariable(var.name, ref err);
                AddConstVariable(var.name, var.variable, var.category, var.readOnly, ref err);
            }
        }

        public unsafe void NormaliseView(double iconSize, double gridSpacing)
        {
            Glo2Interface.WrkBuilderWin_NormaliseView(pInner, iconSize, gridSpacing);
        }

        public unsafe bool IsCtrlExecuting()
        {
            return Glo2Interface.WrkBuilderWin_IsCtrlExecuting(pInner);
        }

        private unsafe void SetupInternalEnvironment(bool e)
        {
            // The loop body runs at most once, because the step sets iEnv to null. It only serves
            // as a null check on m_clEnvironment.
            for (PxVisualWorkflowEnvironment iEnv = m_clEnvironment; iEnv != null; iEnv = null)
            {
                String err = null;

                // The third argument is true, which is the same as AddFixedAssemblies.
                if (iEnv.assemblies != null)
                    LoadUserAssemblies(iEnv.assemblies, e, true, ref err);

                if (m_clEnvironment.variables != null)
                {
                    // All user-defined variables are cleared in native code first, so variables
                    // left over from an earlier environment are dropped before the new ones are
                    // added.
                    if (pInner != null)
                        Glo2Interface.WrkBuilderWin_ClearAllUserDefinedVariables(pInner);

                    foreach (PxVisualWorkflowEnvironmentVariable variable in m_clEnvironment.variables)
                    {
                        DeleteVariable(variable.name, ref err);
                        AddConstVariable(variable.name, variable.variable, variable.category, variable.readOnly, ref err);
                    }
                }
            }
        }

        /// <summary>
        /// Environment setup must come before the workflow list is handed over. The method always
        /// returns 0.
        /// </summary>
        private unsafe int SetupEnvironment(bool loadGraphics)
        {
            SetupInternalEnvironment(loadGraphics);

            if (m_vWrkWorkflowList != null)
                Glo2Interface.WrkBuilderWin_SetWorkflowList(pInner, m_vWrkWorkflowList);

            return 0;
        }

        /// <summary>
        /// Passes a native message to the log callback
        /// </summary>
        /// <returns>0</returns>
        public unsafe int LogMethodInWrapper(sbyte* message)
        {
            String csMessage;

            // With no callback set, the native string is not converted at all.
            if (LogCB == null)
                return 0;

            // Reads a null-terminated ANSI string from the native pointer.
            csMessage = Marshal.PtrToStringAnsi((IntPtr)message);

            LogCB(csMessage);

            return 0;
        }

        /// <summary>
        /// For example, signer "abc" gives "abc8AD90269-2E05-4C82-93EA-795840C4C05B".
        /// </summary>
        public static string TemporarySignature(string signer)
        {
            return String.Format("{0}{1}", signer, TemporaryGUID);
        }

        /// <summary>
        /// The finalizer takes the Dispose(false) path, so only FreePointers runs and
        /// ReleaseResources does not.
        /// </summary>
        ~PxVisualWorkflow()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// On the .NET Framework this attribute lets the method catch corrupted-state exceptions.
        /// The two branches never both run for one call.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                FreePointers();
            }
        }

        //
        // Summary:
        //     Releases all resources used by this workflow.
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit dispose, the finalizer will not run FreePointers a second time.
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Defaults to a visual workflow with no units.
        /// </summary>
        public int CreateWorkflow(string name, string[] termini, ref String err)
        {
            return CreateWorkflowWithUnits(name, termini, true, null, ref err);
        }

        public int CreateWorkflow(string name, string[] termini, bool visual, ref String err)
        {
            return CreateWorkflowWithUnits(name, termini, visual, null, ref err);
        }

        /// <summary>
        /// The LoadWorkflow overloads without a visual flag default it to true, and all of them
        /// pass null units.
        /// </summary>
        public int LoadWorkflow(byte[] byteArray, ref String err)
        {
            return LoadWorkflowWithUnits(byteArray, true, null, ref err);
        }

        public int LoadWorkflow(String FileName, ref String err)
        {
            return LoadWorkflowWithUnits(FileName, true, null, ref err);
        }

        public int LoadWorkflow(String FileName, PxVisualWorkflowEnvironment env, ref String err)
        {
            return LoadWorkflowWithUnits(FileName, true,  null, ref err);
        }

        public int LoadWorkflow(byte[] byteArray, bool visual, ref String err)
        {
            return LoadWorkflowWithUnits(byteArray, visual, null, ref err);
        }

        public int LoadWorkflow(String FileName, bool visual, ref String err)
        {
            return LoadWorkflowWithUnits(FileName, visual,  null, ref err);
        }

        public int LoadWorkflow(String FileName, PxVisualWorkflowEnvironment env, bool visual, ref String err)
        {
            return LoadWorkflowWithUnits(FileName, visual, null, ref err);
        }

        /// <summary>
        /// Passes false as the third argument, which the fixed variants pass as true.
        /// </summary>
        public int AddUserAssemblies(List<string> FileName, bool loadGraphics, ref String err)
        {
            return LoadUserAssemblies(FileName, loadGraphics, false, ref err);
        }

        /// <summary>
        /// This overload always loads graphics.
        /// </summary>
        public int AddFixedAssemblies(List<string> FileName, ref String err)
        {
            return LoadUserAssemblies(FileName, true, true, ref err);
        }

        public int AddFixedAssemblies(List<string> FileName, bool loadGraphics, ref String err)
        {
            return LoadUserAssemblies(FileName, loadGraphics, true, ref err);
        }

        [Obsolete("Use the static method (SetAssemblyTypeFilters)")]
        public void SetAssemblyDisplayFilters(String typeFilter, String methodFilter, String varTypeFilter)
        {
            SetAssemblyTypeFilters(typeFilter, methodFilter, varTypeFilter);
        }

        /// <summary>
        /// Calls the three-argument overload with false between the two strings.
        /// </summary>
        public int FindAndReplace(String findString, String replaceString)
        {
            return FindAndReplace(findString, false, replaceString);
        }

        /// <summary>
        /// Returns 0 without calling native code when there is no workflow.
        /// </summary>
        public unsafe int StopExecute()
        {
            if (pInner != null)
                return Glo2Interface.WrkBuilderWin_StopDiagram(pInner);

            return 0;
        }

        public unsafe int GetTerminusCount()
        {
            if (pInner != null)
                return Glo2Interface.WrkBuilderWin_GetTerminusCount(pInner);
            
            return 0;
        }

        public unsafe bool IsDirty()
        {
            if (pInner == null)
                return false;
            
            return Glo2Interface.WrkBuilderWin_IsDiagramDirty(pInner);
        }

        public unsafe bool IsSigned()
        {
            if (pInner != null)
                return Glo2Interface.WrkBuilderWin_GetIsSigned(pInner);
            else
                return false;
        }

        public unsafe void TemporarySign(string signer)
        {
            // The loop body runs at most once, because both branches end in break. It signs only
            // when pInner is non-null and the workflow is not already signed.
            for (NativeWorkflow* iInner = pInner; iInner != null; )
            {
                if (Glo2Interface.WrkBuilderWin_GetIsSigned(iInner))
                    break;
                else
                    this.Sign(String.Format("{0}{1}", signer, TemporaryGUID));

                break;
            }
        }

        public void RemoveTemporarySign(string signer)
        {
            // Builds the same signer-plus-GUID string as TemporarySign, so the same signer must be
            // passed for the signature to match.
            this.Unsign(String.Format("{0}{1}", signer, TemporaryGUID));
        }

        public override String ToString()
        {
            String name = null;
            
            // The loop runs at most once. It returns the name as soon as GetWorkflowName returns
            // 0, and the second output is discarded.
            for (String workflowName = null; this.GetWorkflowName(ref name, ref workflowName) == 0; )
                return name;
            
            return "(Unknown workflow)";
        }
    }
}
