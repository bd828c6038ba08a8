/*
 * Defines a service reached through a URL and timeout. It fetches and saves DataSets, runs actions
 * from a parameter-list string, verifies a login with an encrypted password and computer name,
 * reads the server date, and tracks a settable connected flag.
 */
using System;
using System.Data;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    // *************************************************************************
    // *************************************************************************
    interface IPjService
    {
        int Timeout { get; set; }
        string Url { get; }
        DataSet GetDataSet(string parameterList);
        bool SaveDataSet(DataSet dataSet);
        string ExecAction(string parameterList);
        string VerifyUserLogin(string loginName, string pwEncrypted, string computerName);
        DateTime GetServerDate();
        bool IsConnected { get; set; }
        bool CheckUrl(string url);
    }
}
