using System;
using System.IO;
using Xunit;

// The stand-in servers keep process-wide state, as the registry and a device would.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new folder for a test, after registering the stand-in servers.</summary>
public abstract class Folder
{
    protected readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "interop-tests", Guid.NewGuid().ToString("N"))).FullName;

    protected Folder() { StandIns.Servers.Register(); }

    /// <summary>Writes a variable file in the plain layout: header lines, a blank line, the data.</summary>
    protected string WriteVariable(string file, string name, string device, string type, string data)
    {
        string path = Path.Combine(folder, file);
        File.WriteAllText(path, $"VarName={name}\nDeviceType={device}\nDataType={type}\nMemoryType=RAM\n\n{data}");
        return path;
    }
}
