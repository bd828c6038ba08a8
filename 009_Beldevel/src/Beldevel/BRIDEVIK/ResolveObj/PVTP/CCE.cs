using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using PVTPPlantForms;
using PVTPResolveObjects;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>
    /// A Constant Composition Expansion (CCE) object that models the PVT behavior of the phases along the paths to the surface.
    /// </summary>
    [WrkType("CCE", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
    public partial class CCE : PVTPCalcObj, PxManagedUtils.WrkInterfaces.IWrkAutoCopy
    {
      private unsafe LngPlantHandle* m_pLngPlant;
      private unsafe CCECalcHandle* m_pCalcHandle;
      private List<PathToSurface> m_pathsToSurface;
      private double m_surfacePressure;
      private double m_surfaceTemperature;
      private bool m_ptsPortsDiasbled;
      protected bool m_execute;
      protected bool m_silent;
      internal List<CCECalcResults> calcResults;
      internal CCEResultsUnits resultsUnits;
      private static int s_precision = 6;

      #region Constructor, Destructor

      /// <summary>
      /// Port order fixes the indices used everywhere else: 0 composition, 1 separator path, 2
      /// production, 3 sales, 4 master. Each port takes at most one incoming connection.
      /// </summary>
      protected override void SetPorts()
      {
        this.Ports.Add(new ResolveObjPort(StrTools.Strings((int)IDS.IDS_COMPOSITION_PORT_NAME), typeof(PxFlashCom), 0, 1));
        this.Ports.Add(new ResolveObjPort(StrTools.Strings((int)IDS.IDS_SEP_PTS_PORT_NAME), typeof(PathToSurface), 0, 1));
        this.Ports.Add(new ResolveObjPort(StrTools.Strings((int)IDS.IDS_PROD_PTS_PORT_NAME), typeof(PathToSurface), 0, 1));
        this.Ports.Add(new ResolveObjPort(StrTools.Strings((int)IDS.IDS_SALES_PTS_PORT_NAME), typeof(PathToSurface), 0, 1));
        this.Ports.Add(new ResolveObjPort(StrTools.Strings((int)IDS.IDS_MASTER_PTS_PORT_NAME), typeof(PathToSurface), 0, 1));
        base.SetPorts();
      }

      /// <summary>
      /// Releases the resources held by the object.
      /// </summary>
      private void ReleaseResources()
      {
        this.FreeNativeResources();
      }

      protected override void Dispose(bool disposing)
      {
        // Both paths free native resources before the base class disposes, and the finally block
        // ensures the base runs even if freeing throws.
        if (disposing)
        {
          try
          {
            this.ReleaseResources();
          }
          finally
          {
            base.Dispose(true);
          }
        }
        else
        {
          try
          {
            this.FreeNativeResources();
          }
          finally
          {
            base.Dispose(false);
          }
        }
      }
      #endregion

      #region Setting properties:
      
      /// <summary>
      /// Input Composition Data
      /// </summary>
       [TypeConverter(typeof(FlashCompositionConverter))]
       [Description("Input Composition")]
       [PVTPDataType(PVTPDataType.INPUT, false)]
       [Category("Input")]
       public new FlashComposition InputComposition
       {
          get
          {
             return base.InputComposition;
          }
          set
          {
             base.InputComposition = value;
          }
       }

       /// <summary>
       /// Input Eos Properties Data
       /// </summary>
       [TypeConverter(typeof(FlashComponentPropertiesConverter))]
       [Description("Input Component Properties")]
       [PVTPDataType(PVTPDataType.INPUT, false)]
       [Category("Input")]
       public new FlashComponentProperties InputEOSProperties
       {
          get
          {
             return base.InputEOSProperties;
          }
          set
          {
             base.InputEOSProperties = value;
          }
       }

       /// <summary>
       /// Paths to Surface as indexer
       /// </summary>
       [Description("Paths To Surface")]
       [Category("Model Data")]
       [PVTPDataType(PVTPDataType.INTERNAL, true)]
       public PathToSurfaceIndexer<PathToSurface> PathsToSurface
       {
          get
          {
             // Each read wraps the live list in a new indexer, so edits made through it reach
             // m_pathsToSurface.
             return new PathToSurfaceIndexer<PathToSurface>(this.m_pathsToSurface);
          }
       }

       [WrkObsolete("Use CalcResults instead.")]
       [TypeConverter(typeof(CCECalcResultsConverter))]
       [Description("Results")]
       [Category("Output")]
       public CCECalcResults Results { get { return this.calcResults[0]; } }

       /// <summary>
       /// List of CCE calculated results.
       /// </summary>
       [Description("Results")]
       [Category("Output")]
       [PVTPDataType(PVTPDataType.OUTPUT, true)]
       [Browsable(true)]
       public List<CCECalcResults> CalcResults { get { return this.calcResults; } }
      #endregion

      #region Input data
      /// <summary>
      /// Input Pressure
      /// </summary>
      [Category("Test conditions")]
      [WrkUnitAttribute(16013)]
      [WrkObsolete("Use Manual or Min/Max Pressures instead.")]
      [Description("Pressure")]
      public double Pressure
      {
         get
         {
            return this.m_surfacePressure;
         }
         set
         {
            this.m_surfacePressure = value;
         }
      }

      /// <summary>
      /// Input Temperature
      /// </summary>
      [Category("Test conditions")]
      [WrkUnitAttribute(16015)]
      [WrkObsolete("Use Manual or Min/Max Temperatures instead.")]
      [Description("Temperature")]
      public double Temperature
      {
         get
         {
            return this.m_surfaceTemperature;
         }
         set
         {
            this.m_surfaceTemperature = value;
         }
      }
      #endregion
      #region Settings

      /// <summary>
      /// Manual Pressures Array
      /// </summary>
      [Category("Test conditions")]
      [WrkBrowseable(false)]
      [Description("Manual Pressure Values")]
      [Browsable(true)]
       public List<double> ManualPressuresArray
      {
          get
         {
            List<double> result = new List<double>();
            int i = 0;
            // Slots 0 to 999 are scanned and NA slots are skipped. A gap in the middle therefore
            // shifts later values down in the returned list.
            for (i = 0; i < 1000; i++)
            {
               if (RslvConstants.IsNotNA(this.get_ManualPressures(i)))
               {
                  result.Add(this.get_ManualPressures(i));
               }
            }
            return result;
         }
         set
         {
            int i, j;

            for (i = 0; i < value.Count; i++)
            {
               set_ManualPressures(i, value[i]);
            }

            // Every slot past the new list is reset to NA so that values from a longer earlier
            // list do not linger. An empty list clears all 1000 slots. A list longer than 1000 is
            // written in full and this loop does nothing.
            for (j = i; j < 1000; j++)
            {
               set_ManualPressures(j, RslvConstants.LdNA);
            }
         }
      }

      /// <summary>
      /// Manual Temperatures Array
      /// </summary>
      [Category("Test conditions")]
      [WrkBrowseable(false)]
      [Description("Manual Temperature Values")]
      [Browsable(true)]
       public List<double> ManualTemperaturesArray
      {
          get
          {
              List<double> result = new List<double>();
              int i = 0;
              for (i = 0; i < 1000; i++)
              {
                  // Temperatures live in the object's indexer, while pressures go through
                  // get_/set_ManualPressures.
                  if (RslvConstants.IsNotNA(this[i]))
                  {
                      result.Add(this[i]);
                  }
              }
              return result;
          }
          set
          {
              int i, j;

              for (i = 0; i < value.Count; i++)
              {
                  this[i] = value[i];
              }

              // Unused slots up to 1000 are reset to NA, the same as for pressures.
              for (j = i; j < 1000; j++)
              {
                  this[j] = RslvConstants.LdNA;
              }
          }
      }

      /// <summary>
      /// Solve on execute boolean.
      /// </summary>
      [Category("Settings")]
      [Description("Run calculations during RESOLVE timestep")]
       public int SolveOnExecute
       {
           get { return (m_execute ? 1 : 0); }
           // Any positive value turns execution on. Zero and negative values turn it off.
           set { this.m_execute = (value > 0 ? true : false); }
       }
       #endregion

      #region Auxilliary functions

      /// <summary>
      /// Calculate method for a composition input.
      /// </summary>
      /// <param name="cce"></param>
      /// <param name="composition"></param>
      /// <returns></returns>
      [WrkMethodDescriptor("Perform CCE calculation using a specified EOS composition", "ResolveMethod,IFMWFMethod",
       "Perform a CCE calculations on a given input composition. \r\nThe input data and settings must be set within the CCE object prior to this call. \r\nThe results will be written back to the CCE object.",
       "cce~The CCE object that contains the input data, settings and results.|composition~The EOS-PVT object that contains the compositional data for calculations." +
       "|returns~0 if successful; 1 if an error occurs")]
     public static int
     Calculate(CCE cce, PxFlashCom composition)
     {
       return cce.DoCalculate(composition);
     }

     /// <summary>
     /// Overloaded Calculate method with no input composition.
     /// </summary>
     /// <param name="cce"></param>
     /// <returns></returns>
     [WrkMethodDescriptor("Perform CCE calculation using the connected EOS composition", "ResolveMethod,IFMWFMethod",
      "Perform a CCE calculations with the connected EOS-PVT object. \r\nThe input data and settings must be set within the CCE object prior to this call. \r\nThe results will be written back to the CCE object.",
      "cce~The CCE object that contains the input data, settings and results." +
      "|returns~0 if successful; 1 if an error occurs")]
     public static int
     Calculate(CCE cce)
     {
       return cce.DoCalculate();
     }

     /// <summary>
     /// Base method for Calculate functions.
     /// </summary>
     /// <returns></returns>
     protected int DoCalculate()
     {
       // With no composition connected, null is passed on to the composition overload.
       return (this.DoCalculate(this.GetConnectedComposition()));
     }
      #endregion
      #region Copy Path to Surface data between objects.

     [WrkMethodDescriptor("Copy path to surface from one phase to another.",
                          "ResolveMethod,IFMWFMethod",
                          "Copies the path to surface data from one phase to the specified phase.",
                          "cce~The CCE data object." +
                          "|pathToSurface~The path to surface object that contains the ." +
                          "|fromPhase~The phase to copy the path to surface from." +
                          "|toPhase~The phase to copy the path to surface to." +
                          "|returns~0 if successful; 1 if an error occurs")]
     public static int CopyPhasePathToSurface(CCE cce, CCEPathToSurface fromPhase, CCEPathToSurface toPhase)
     {
       // ALL fans out from one source phase. Any other value is cast straight to a phase index.
       if (toPhase == CCEPathToSurface.ALL)
       {
         return cce.CopyPhasePathToSurfaceToAll((int)fromPhase);
       }
       else
       {
         return cce.CopyPhasePathToSurface((int)fromPhase, (int)toPhase);
       }
     }

      /// <summary>
      /// Copy path to surface data from one phase to another.
      /// </summary>
      /// <param name="fromPhase">Phase to copy path to surface data from.</param>
      /// <param name="toPhase">Phase to copy path to surface data to.</param>
      /// <returns>0 if successful; otherwise 1.</returns>
    protected int CopyPhasePathToSurface(int fromPhase, int toPhase)
      {
       // Copying a phase onto itself is treated as success without touching the data.
       if (fromPhase == toPhase)
       {
         return 0;
       }
       // Phase indices 0 to 2 index m_pathsToSurface directly. Out-of-range indices return 1
       // instead of throwing.
       if ((fromPhase >= 0) && (fromPhase <= 2) && (toPhase >= 0) && (toPhase <= 2))
       {
         this.m_pathsToSurface[fromPhase].CopyDataTo(this.m_pathsToSurface[toPhase]);
         return 0;
       }
       else
       {
         return 1;
       }
      }

      /// <summary>
      /// Copy path to surface data to all the phases.
      /// </summary>
      /// <param name="fromPhase">Phase to copy path to surface data from.</param>
      /// <returns>0 if successful; otherwise 1.</returns>
      protected int CopyPhasePathToSurfaceToAll(int fromPhase)
      {
        // Every phase is targeted, including the source, which the equality check skips. Per-phase
        // failures are ignored, and the result is always 0.
        for (int toPhase = 0; toPhase < this.m_pathsToSurface.Count; toPhase++)
        {
          this.CopyPhasePathToSurface(fromPhase, toPhase);
        }
        return 0;
      }

      /// <summary>
      /// Copy path to surface from a master object to a separator object.
      /// </summary>
      /// <param name="pathToSurface">Path To Surface data object to copy data from.</param>
      /// <param name="toPhase">Phase to copy path to surface data to.</param>
      /// <returns>0 if successful; otherwise 1.</returns>
      protected int CopyFromPTSObject(PathToSurface pathToSurface, int toPhase)
      {
       // Only 0 to 2 are accepted. The path object is not checked for null before CopyDataTo.
       if ((toPhase >= 0) && (toPhase <= 2))
       {
         pathToSurface.CopyDataTo(this.m_pathsToSurface[toPhase]);
         return 0;
       }
       else
       {
         return 1;
       }
      }

      /// <summary>
      /// Copy path to surface from a master object to all separator objects.
      /// </summary>
      /// <param name="pathToSurface">Path To Surface data object to copy data from.</param>
      /// <returns>0 if successful; otherwise 1..</returns>
      protected int CopyFromPTSObjectToAll(PathToSurface pathToSurface)
      {
        // The return codes of the individual copies are discarded, and 0 is always returned.
        for (int toPhase = 0; toPhase < m_pathsToSurface.Count; toPhase++)
        {
          CopyFromPTSObject(pathToSurface, toPhase);
        }
        return 0;
      }

     [WrkMethodDescriptor("Copy path to surface from path to surface data object.",
                          "ResolveMethod,IFMWFMethod",
                          "Copies the path to surface data from a path to surface object to the specified phase.",
                          "cce~The CCE data object being copied to." +
                          "|pathToSurface~The path to surface data object being copied from." +
                          "|toPhase~The phase to copy the path to surface to." +
                          "|returns~0 if successful; 1 if an error occurs")]
     public static int CopyPathToSurfaceObjectToPhase(CCE cce, PathToSurface pathToSurface, CCEPathToSurface toPhase)
     {
       if (toPhase == CCEPathToSurface.ALL)
       {
         return cce.CopyFromPTSObjectToAll(pathToSurface);
       }
       else
       {
         return cce.CopyFromPTSObject(pathToSurface, (int)toPhase);
       }
     }
      #endregion

      #region Port access
      /// <summary>
      /// Disable port.
      /// </summary>
      /// <param name="portID"></param>
      protected void DisablePort(int portID)
      {
        // A port is disabled by replacing it with a maximum connection count of 0. Name and
        // direction are kept. Existing connections on the old port object are not carried over.
        this.Ports[portID] = new ResolveObjPort(Ports[portID].Name,
                                                Ports[portID].Input,
                                                0,
                                                0);
      }

      /// <summary>
      /// Enable port.
      /// </summary>
      /// <param name="portID"></param>
      protected void EnablePort(int portID)
      {
        // Re-enabling restores a maximum of one connection, the same as registered in SetPorts.
        this.Ports[portID] = new ResolveObjPort(Ports[portID].Name,
                                                Ports[portID].Input,
                                                0,
                                                1);
      }
      #endregion

     #region Methods

      public override int CreateUnitControls(PxUnits units)
      {
        string name = CCEForm.PresColName;
        // The identifiers 16013 and 16015 are the same ones given on the Pressure and Temperature
        // properties in WrkUnitAttribute.
        units.CreateNewVar(16013, 5, name, name, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

        name = CCEForm.TempColName;
        units.CreateNewVar(16014, 5, name, name, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

        name = CCEForm.PhaseFractionColName;
        units.CreateNewVar(16015, 6, name, name, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

        name = CCEForm.GasDevFactorName;
        units.CreateNewVar(16016, 6, name, name, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

        CCECalcResults.CreateUnits(units);
        return 0;
      }
      #endregion Methods

     #region Auxilliary functions

      /// <summary>
      /// Show the data entry and results form for CCE
      /// </summary>
      /// <param name="wnd"></param>
      /// <param name="bEditable"></param>
      /// <returns></returns>
      public override int Edit(IntPtr wnd, bool bEditable)
      {
         // The dialog is editable only when both _editable and the bEditable argument allow it.
         // The dialog result is not used, and 0 is always returned.
         using (CCEForm frm = new CCEForm(this, this._editable && bEditable))
         {
            DialogResult res = frm.ShowDialog();
         }

         return 0;
      }

      /// <summary>
      /// This function is not used for this object type.
      /// </summary>
      /// <param name="dsObj"></param>
      /// <returns>0</returns>
      public override int DataServer(RslvOpenServerData dsObj)
      {
         return 0;


      }

      /// <summary>
      /// This function is not used for this object type.
      /// </summary>
      /// <param name="file"></param>
      /// <returns>0</returns>
      public override int ReadXml(string file)
      {
         return 0;
      }

      /// <summary>
      /// This function is not used for this object type.
      /// </summary>
      /// <param name="file"></param>
      /// <returns>0</returns>
      public override int WriteXml(string file)
      {
         return 0;
      }

      /// <summary>
      /// If the master PTS is connected then the user cannot connect PTS to the separator.
      /// Connection of composition is not a problem. If one of the separator ports is connected
      /// and it is not the master PTS object, then the master PTS port cannot be used.
      /// </summary>
      /// <param name="conObj"></param>
      /// <param name="name"></param>
      public override void HandleConnect(RslvDataObj conObj, string name)
      {
        base.HandleConnect(conObj, name);
        if (this.m_ptsPortsDiasbled == false)
        {
          PathToSurface pathSurface = conObj as PathToSurface;
          if (pathSurface != null)
          {
            // Port 4 is the master port by the order in SetPorts, and ports 1 to 3 are separator,
            // production and sales. So this branch disables separator, production and sales
            // once a master path is connected.
            if (this.Ports[4].incoming.Count > 0) // Master PTS port.
            {
              this.DisablePort(1);
              this.DisablePort(2);
              this.DisablePort(3);
              this.m_ptsPortsDiasbled = true;
            }
            else
            {
              // This sums the sales and production connections, then adds the separator
              // connection in the next line.
              int sepCheck = (this.Ports[3].incoming.Count + this.Ports[2].incoming.Count);
              if ((this.Ports[1].incoming.Count + sepCheck) > 0)
              {
                this.DisablePort(4);
                this.m_ptsPortsDiasbled = true;
              }
            }
          }
        }
      }

      /// <summary>
      /// Re-enable inputs when one is disconnected. Does not do any updates
      /// since it does not know what is currently connected.
      /// </summary>
      /// <param name="conObj"></param>
      public override void HandleDisconnect(RslvDataObj conObj)
      {
        base.HandleDisconnect(conObj);
        // Ports are only re-enabled here after HandleConnect has disabled them. The flag keeps the
        // two handlers paired.
        if (this.m_ptsPortsDiasbled == true)
        {
          PathToSurface pathSurface = conObj as PathToSurface;
          if (pathSurface != null)
          {
            if (this.Ports[4].incoming.Count > 0) // Master PTS port.
            {
              this.EnablePort(1);
              this.EnablePort(2);
              this.EnablePort(3);
              this.m_ptsPortsDiasbled = false;
            }
            else
            {
              int sepCheck = (this.Ports[3].incoming.Count + this.Ports[2].incoming.Count);
              // The sum is tested against exactly one, so ports come back only when a single
              // connection among ports 1 to 3 remains. With two or more still connected, ports
              // stay disabled.
              if ((this.Ports[1].incoming.Count + sepCheck) == 1)
              {
                this.EnablePort(4);
                this.m_ptsPortsDiasbled = false;
              }
            }
          }
        }
      }

      /// <summary>
      /// Validates composition and PTS args.
      /// </summary>
      /// <param name="errors"></param>
      /// <returns></returns>
      public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
      {
        bool result = true;

        // Check number of steps does not exceed 1000
        if (this.StagesCount > 1000)
        {
          errors.Add(new WrkResolveInterfaceValidationEntry(string.Format(StrTools.Strings((int)IDS.IDS_MAX_PTS_STEPS), this.StagesCount, 1000), WrkInterfaceValidationSeverity.WRK_ERROR));
          result = false;
        }

        // Check the master PTS object.
        PathToSurface masterPTS = this.GetConnectedMasterPathToSurface();
        if (masterPTS != null)
        {
          WrkResolveInterfaceValidationEntries localErrors = new WrkResolveInterfaceValidationEntries();
          if (masterPTS.ValidateData(localErrors) == false)
          {
            errors.Add(new WrkResolveInterfaceValidationEntry(StrTools.Strings((int)IDS.IDS_MASTER_PTS_ERROR), WrkInterfaceValidationSeverity.WRK_ERROR));
            errors.AddRange(localErrors);
            result = false;
          }
          if (masterPTS.ProcessData.SourceCount > 1)
          {
            errors.Add(new WrkResolveInterfaceValidationEntry(StrTools.Strings((int)IDS.IDS_MULTIPLE_SOURCES), WrkInterfaceValidationSeverity.WRK_ERROR));
            result = false;
          }
        }
        else
        {
          // i walks ports 1 to 3 alongside the three phase paths. A connected path on the port is
          // validated in place of the object's own copy for that phase.
          int i = 1;
          foreach (PathToSurface phasePathToSurface in this.m_pathsToSurface)
          {
            // Check the PTS objects.
            PathToSurface pathToSurface = this.GetConnectedPathToSurface(i);
            PathToSurface localObject;
            if (pathToSurface == null)
            {
              localObject = phasePathToSurface;
            }
            else
            {
              localObject = pathToSurface;
            }
            WrkResolveInterfaceValidationEntries localErrors = new WrkResolveInterfaceValidationEntries();
            if (localObject.ValidateData(localErrors) == false)
            {
              String name;
              // Index 1 gets the separator label, 2 production, and anything else sales. This
              // relies on exactly three phase paths being held.
              if (i == 1) name = StrTools.Strings((int)IDS.IDS_SEPARATOR);
              else if (i == 2) name = StrTools.Strings((int)IDS.IDS_PRODUCTION);
              else name = StrTools.Strings((int)IDS.IDS_SALES);

              string part1 = string.Format(StrTools.Strings((int)IDS.IDS_PTS_ERROR), name);
              errors.Add(new WrkResolveInterfaceValidationEntry(part1, WrkInterfaceValidationSeverity.WRK_ERROR));
              errors.AddRange(localErrors);
              result = false;
            }
            // More than one source feeding a path is reported with its port position, for example
            // "2" for the production path.
            if (localObject.ProcessData.SourceCount > 1)
            {
              int position = i;
              errors.Add(new WrkResolveInterfaceValidationEntry(StrTools.Strings((int)IDS.IDS_PTS_ERROR3) + position.ToString() + StrTools.Strings((int)IDS.IDS_PTS_ERROR4), WrkInterfaceValidationSeverity.WRK_ERROR));
              result = false;
            }
            i++;
          }
        }

        return result;
      }
      #endregion

      #region Retrieve connected objects

      /// <summary>
      /// Get the connected composition object.
      /// </summary>
      /// <returns>Connected composition or null if none is connected.</returns>
      public PxFlashCom GetConnectedComposition()
      {
        // Only the first incoming connection is used. A connected object of another type also
        // yields null.
        if (this.Ports[0].incoming.Count == 0) return null;
        return this.Ports[0].incoming[0].outObj as PxFlashCom;
      }

      /// <summary>
      /// Get the connected master path to surface object.
      /// </summary>
      /// <returns>Connected path to surface object or null if none is connected.</returns>
      public PathToSurface GetConnectedMasterPathToSurface()
      {
        // Port 4 is the master path port, the last one SetPorts registers.
        if (this.Ports[4].incoming.Count == 0) return null;
        return this.Ports[4].incoming[0].outObj as PathToSurface;
      }

      /// <summary>
      /// Get the connected path to surface object for a specified phase.
      /// </summary>
      /// <param name="portIndex">Object port index to test.</param>
      /// <returns>Connected path to surface object or null if none is connected.</returns>
      public PathToSurface GetConnectedPathToSurface(int portIndex)
      {
        if (this.Ports[(int)portIndex].incoming.Count == 0) return null;
        return this.Ports[(int)portIndex].incoming[0].outObj as PathToSurface;
      }

      /// <summary>
      /// Get the connected path to surface object for a specified phase.
      /// </summary>
      /// <param name="whichPhase">Phase for test.</param>
      /// <returns>Connected path to surface object or null if none is connected.</returns>
      public PathToSurface GetConnectedPathToSurface(CCEPathToSurface whichPhase)
      {
        // Phases map onto ports by adding one. Separator 0 goes to port 1, production 1 to port 2,
        // and sales 2 to port 3. This matches the phase loop in ValidateData, which starts at port
        // 1.
        return GetConnectedPathToSurface((int)whichPhase+1);
      }
      #endregion

      #region Objects copy functions.
      /// <summary>
      /// Copy all connected PTS objects to CCE
      /// </summary>
      /// <returns></returns>
      public int CopyConnectedPathToSurfaceObjects()
      {
        PathToSurface master = this.GetConnectedMasterPathToSurface();
        PathToSurface separator;
        // A connected master supplies all three phases, and any per-phase connections are ignored.
        // Otherwise each phase copies only from its own port, and phases with nothing connected
        // keep their current data.
        if (master != null)
        {
          separator = master;
        }
        else
        {
          separator = this.GetConnectedPathToSurface(CCEPathToSurface.Separator);
        }
        PathToSurface production = (master == null) ? this.GetConnectedPathToSurface(CCEPathToSurface.Production) : master;
        PathToSurface sales = (master == null) ? this.GetConnectedPathToSurface(CCEPathToSurface.Sales) : master;
        if (separator != null)
        {
          this.CopyFromPTSObject(separator, 0);
        }
        if (production != null)
        {
          this.CopyFromPTSObject(production, 1);
        }
        if (sales != null)
        {
          this.CopyFromPTSObject(sales, 2);
        }
        return 0;
      }

      /// <summary>
      /// This returns a pointer to the calc fluid used during the solve process for the resolve object.
      /// </summary>
      /// <returns></returns>
      public unsafe FluidHandle* GetWorkingComposition()
      {
        return m_pCalcFluid;
      }
      #endregion
   }
}
