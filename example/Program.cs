// The library's example: saves a variable to a file in the folder given on the command line,
// identifies that file, and picks it with the file dialog, printing what each call gave back.
using System;
using System.IO;
using System.Runtime.InteropServices;
using NordeRio;
using ObteVan;
using TIFILEMANAGERLib;

static class Program
{
    static void Main(string[] args)
    {
        string folder = Path.GetFullPath(args.Length > 0 ? args[0] : ".");
        // Here, in place of installing the native servers.
        StandIns.Servers.Register();

        var variable = new TIVarExClass();
        var data = (IVarData)variable;
        data.VarName = "HELLO";
        variable.SetDeviceTypeFromString("TI83P");
        variable.SaveToFile(Path.Combine(folder, "HELLO"), 1, 0);
        Console.WriteLine($"SaveToFile: {data.VarName} ({variable.GetStringFromDeviceType(data.DeviceType)}) in {data.FileName}");

        var manager = new TIFileManagerClass();
        Console.WriteLine($"IdentifyFile: {manager.IdentifyFile(data.FileName)}");

        // The part of adding an event handler that .NET Framework does itself and Mono does not.
        TIFileDlg dialog = new TIFileDlg();
        var provider = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IFileDlg_Event), typeof(ComEventInterfaceAttribute));
        var events = (_IFileDlg_Event)Activator.CreateInstance(provider.EventProvider, dialog);
        events.OnFileOk += (out int bResult, ref string strFileName, out string strUpdatedFileName) =>
        {
            Console.WriteLine($"OnFileOk: {strFileName}");
            bResult = 1;
            strUpdatedFileName = null;
        };
        dialog.InitialDirectory = folder;
        dialog.ShowFileDlg(1, "", "", 0, "Variables|*." + data.GetDataTypeExtension(), 1, 0, out IEnumBstr files, out int result);
        Console.WriteLine($"ShowFileDlg: result {result}");
        uint fetched = 0;
        for (files.Next(1, out string path, ref fetched); fetched == 1; files.Next(1, out path, ref fetched))
            Console.WriteLine($"  chosen: {path}");
        ((IDisposable)events).Dispose();
    }
}
