// Stand-in for a link to a calculator and for the calculator on it: a device in memory, one per
// link name and shared by all variables in the process, that keeps the variables sent to it and
// the keystrokes it was given; or, set with SetStream, a caller's ISeqStream that carries one
// variable in the plain file layout.
namespace StandIns
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using NordeRio;

    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("E0A71AD7-3314-4D5D-9C2D-AA4533E3F05A")]
    public sealed class Link : ILink
    {
        /// <summary>The bytes of memory that a stand-in device has for variables.</summary>
        const int Capacity = 0x6000;

        static readonly Dictionary<string, Link> devices = new Dictionary<string, Link>();

        readonly string name;
        readonly ISeqStream stream;
        readonly List<VarExServer> variables = new List<VarExServer>();
        readonly StringBuilder keys = new StringBuilder();

        Link(string name, ISeqStream stream)
        {
            this.name = name;
            this.stream = stream;
        }

        internal static Link Device(string name)
        {
            lock (devices)
            {
                if (!devices.TryGetValue(name, out Link link)) devices[name] = link = new Link(name, null);
                return link;
            }
        }

        internal static Link Stream(ISeqStream stream) => new Link(null, stream ?? throw Servers.Fail(Servers.E_INVALIDARG, "no stream"));

        void NeedDevice()
        {
            if (stream != null) throw Servers.Fail(Servers.E_INVALIDARG, "a stream link has no device");
        }

        internal void Send(VarExServer variable)
        {
            if (stream != null)
            {
                byte[] bytes = variable.Encode();
                stream.Write(bytes, (uint)bytes.Length, out _);
                return;
            }
            lock (variables)
            {
                variables.RemoveAll(stored => stored.VarName == variable.VarName && stored.DataType == variable.DataType);
                variables.Add(variable);
            }
        }

        internal VarExServer Receive(string varName, ti_data_types dataType)
        {
            if (stream != null)
            {
                var bytes = new MemoryStream();
                var buffer = new byte[4096];
                uint read;
                do
                {
                    stream.Read(buffer, (uint)buffer.Length, out read);
                    bytes.Write(buffer, 0, (int)read);
                }
                while (read > 0);
                return VarExServer.Decode(bytes.ToArray());
            }
            lock (variables)
            {
                return variables.FirstOrDefault(stored => stored.VarName == varName && (dataType == ti_data_types.TI_Null || stored.DataType == dataType))
                    ?? throw Servers.Fail(Servers.E_INVALIDARG, $"no variable '{varName}' of type {dataType} on {name}");
            }
        }

        /// <summary>The device's name and free memory, and the names of its variables.</summary>
        internal string[] Status(out string deviceName, out int freeMemory)
        {
            NeedDevice();
            lock (variables)
            {
                deviceName = name;
                freeMemory = Capacity - variables.Sum(stored => stored.VarSize);
                return variables.Select(stored => stored.VarName).ToArray();
            }
        }

        internal void SendKey(string keyStrokes)
        {
            NeedDevice();
            lock (keys) keys.Append(keyStrokes);
        }
    }
}
