/*
 * Declares the kinds of workflow event and the delegate signatures for callbacks on events,
 * commands, logging, parameter lookup and method description; nothing here calls them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.VisualWorkflow;
public enum WorkflowEvt
{
  Start,
  UserTerminate,
  ErrorTerminate,
  Complete,
  SubFlowEnter,
}
public delegate void WorkflowEvent(WorkflowEvt eventType);
public delegate void WorkflowEvent2(WorkflowEvt eventType, IntPtr ulongParam, object param);
/// <summary>
/// The ref lastError lets a callee hand back error text alongside the returned object.
/// </summary>
public delegate object CmdDelegate(string cmd, object[] inParamObjArray, ref string lastError);
public delegate int LogDelegate(string logMsg);
public delegate int GetParams(string classType, string method, string widget, ref ArrayList values);
public delegate int MethodInformation(object osaeObject, List<string> methodInstanceBeingDesigned, ref string debugScript, ref string tooltip, ref string category, List<string> paramNames, List<string> paramTypes, ref string returnObjectType);
