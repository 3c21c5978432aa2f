// Example caller of the IO-Link library: reads an IO-Link master, its ports and its devices,
// prints them and exports the PLC address map as CSV.
// Arguments: <master IPv4> [IODD folder] [CSV file]
using IOL;

string address = args.Length > 0 ? args[0] : "127.0.0.1";
string ioddFolder = args.Length > 1 ? args[1] : "IODD";
string csvFile = args.Length > 2 ? args[2] : "ProcessData.csv";

var master = new IOL_Master("GD-ILM16C-MLP");
// The || stops early, so Connect runs only after the IODD folder loads, and either failure exits
// with code 1.
if (!master.UpdateIODDInfo(ioddFolder) || !master.Connect(address))
{
    Console.Error.WriteLine($"Cannot reach the master at {address} (IODD folder {ioddFolder}).");
    return 1;
}
Console.WriteLine($"Master {master.ProductName} at {master.CurrentIPAddr}, serial {master.Serial}");

if (master.LoadProjectMasterParameters() != 0)
{
    Console.Error.WriteLine("Reading the master parameters failed.");
    return 1;
}
foreach (var param in master.MasterParams.Values)
{
    Console.WriteLine($"  {param.Id,-10} {param.ConvertedProjectValue} {param.Unit}");
}

for (int port = 0; port < IOL_Master.IOL_DEVICE_MAX; port++)
{
    // SetPortIOSetting runs only after the port parameters load; a nonzero result from either one
    // reports the port as having no device and skips it.
    if (master.LoadProjectPortParameters(port) != 0 || master.SetPortIOSetting(port, true, true) != 0)
    {
        Console.WriteLine($"Port {port}: {master.GetIOFunction(port)}, no device");
        continue;
    }
    Console.WriteLine($"Port {port}: {master.GetIOFunction(port)}, {master.GetDeviceVendorName(port)} {master.GetDeviceName(port)}");
    // A nonzero result skips the parameter listing but keeps the port's name line.
    if (master.GetDeviceParameters(port) == 0)
    {
        foreach (var param in master.Devices[port].parameterInfoList)
        {
            Console.WriteLine($"  {param.ParameterInfo.Index,5}.{param.ParameterInfo.Subindex,-3} {param.ParameterInfo.Name} = {param.ConvertedDeviceValue}");
        }
    }
}

var linkage = new PLC_Linkage.PLC_Linkage { iolMaster = master };
// The export's result, 0 on success, decides both the printed message and the exit code, and the
// master is disconnected in either case.
int exported = linkage.ExportProcessDataToCsv(csvFile, "IolExample", 0);
Console.WriteLine(exported == 0 ? $"PLC address map written to {csvFile}" : $"PLC export failed: {exported}");
master.Disconnect();
return exported == 0 ? 0 : 1;
