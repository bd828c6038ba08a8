// Example use of the pump library's API (not part of the library build).
//   cd bin && mcs ../021_ZennoRen/samples/ApiExample.cs -r:ZennoRen.MPP.MPPCalcAPI.dll -out:ApiExample.exe
//   mono ApiExample.exe ../021_ZennoRen/samples/SamplePump.mcx
using System;
using System.IO;
using ZennoRen.MPP.MPPCalcAPI;

class ApiExample
{
    static void Main(string[] args)
    {
        MPPPumpInfo pump;
        using (FileStream fs = File.OpenRead(args[0]))       // encrypted pump configuration
            pump = Library.AddMppConfig(fs);
        foreach (double speed in new[] { 3000.0, 3600.0, 9000.0 })
        {
            // design point of the sample: 10 bar, 40 degC, GVF 10 %, 0.05 m3/s oil + 0.02 m3/s water
            MPPPumpInletData inlet = Library.CreatePumpInletDataFromDesignPoint(pump.PumpName);
            inlet.PumpSpeed = speed;                            // rpm
            MPPPumpOutletData outlet = new MPPPumpOutletData();
            Library.CalcOpPoint(pump.PumpName, ref inlet, ref outlet);
            Console.WriteLine("{0} rpm: ErrorId {1}, pressure rise {2} bar, liquid {3} + gas {4} = {5} m3/s, power {6} kW {7}",
                speed, outlet.ErrorId, outlet.PressureRise, outlet.VolFlowLiquid, outlet.VolFlowGas,
                outlet.VolFlowTotal, outlet.PowerReqTotal, outlet.ErrorMessage.Replace("\n", " "));
        }
        foreach (MPPPumpInfo p in Library.GetAddedPumpInfoList())
            Console.WriteLine("added pump: {0} ({1}...{2} rpm)", p.PumpName, p.MinPumpSpeed, p.MaxPumpSpeed);
    }
}
