#!/bin/bash
# Registers the build for the programs that find their parts through the registry (Mono keeps it in files):
#  - the editor's install folder (RslvDataEditor searches it for plug-in assemblies), and
#  - every built assembly that holds data objects as a candidate of the RDO system (its add menu lists them).
# The key names are taken from the code.
set -euo pipefail
cd "$(dirname "$0")"
bin="$(pwd)/bin"
installKey=$(sed -n 's/.*LocalMachine.OpenSubKey(@"\(.*\)");/\1/p' 014_BeldevelBRIDEVIKResolveObjRslvDa/src/Program.cs)
dlls=$(ls "$bin"/*.dll | grep -v -E '/(System\.|xunit|Scientific\.Tests)')
csharp -r:"$bin/ResolveObjMgd.dll" -r:"$bin/Beldevel.BRIDEVIK.RDOManager.dll" -r:"$bin/RDOSystem.dll" <<EOF
using Microsoft.Win32;
var install = Registry.LocalMachine.CreateSubKey(@"$installKey");
install.SetValue("BRIDEVIK1Dir" + (Environment.Is64BitProcess ? "64" : ""), @"$bin");
install.Close();
Registry.CurrentUser.DeleteSubKeyTree(Beldevel.BRIDEVIK.ResolveObj.RDOSystem.RDOSystemManagement.SubRegistryKey, false);
var rdo = Registry.CurrentUser.CreateSubKey(Beldevel.BRIDEVIK.ResolveObj.RDOSystem.RDOSystemManagement.SubRegistryKey);
var n = 0;
foreach (var dll in "$(echo $dlls)".Split(' '))
    if (Beldevel.BRIDEVIK.RDOManager.RDOCandidateAssemblyList.GetAvailableTypes(dll, out string category).Count > 0)
        rdo.SetValue((n++).ToString(), dll);
rdo.Close();
EOF
