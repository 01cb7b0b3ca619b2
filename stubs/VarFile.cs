// Part of the stand-in servers: the plain variable file layout that the file manager's and the
// variable's stand-ins share (header lines Name=Value, a blank line, then the data), and the enum
// names without their prefix that the layout, ProgIDs and extensions use.
namespace StandIns
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using TIFILEMANAGERLib;

    static class VarFile
    {
        public static byte[] Encode(Dictionary<string, string> fields, byte[] data)
        {
            var header = new StringBuilder();
            foreach (var field in fields) header.Append(field.Key).Append('=').Append(field.Value).Append('\n');
            return Encoding.UTF8.GetBytes(header.Append('\n').ToString()).Concat(data).ToArray();
        }

        public static Dictionary<string, string> Decode(byte[] bytes, out byte[] data)
        {
            int end = 0;
            while (end < bytes.Length && !(bytes[end] == '\n' && (end == 0 || bytes[end - 1] == '\n'))) end++;
            if (end == bytes.Length) throw Servers.Fail(Servers.E_INVALIDARG, "not a variable file: no blank line after the header");
            data = bytes.Skip(end + 1).ToArray();
            var fields = new Dictionary<string, string>();
            foreach (string line in Encoding.UTF8.GetString(bytes, 0, end).Split('\n'))
            {
                int equals = line.IndexOf('=');
                if (equals > 0) fields[line.Substring(0, equals)] = line.Substring(equals + 1);
            }
            return fields;
        }

        public static Dictionary<string, string> Read(string path, out byte[] data) => Decode(File.ReadAllBytes(path), out data);

        public static void Write(string path, Dictionary<string, string> fields, byte[] data) => File.WriteAllBytes(path, Encode(fields, data));

        /// <summary>The enum member's name without its prefix (TIDEVICETYPE_TI83P: TI83P); an undefined value fails.</summary>
        public static string Name<T>(T value) where T : struct
        {
            string name = Enum.GetName(typeof(T), value)
                ?? throw Servers.Fail(Servers.E_INVALIDARG, $"{value} is no {typeof(T).Name}");
            return name.Substring(name.IndexOf('_') + 1);
        }

        /// <summary>The enum member whose name without prefix is the given one; an unknown name fails.</summary>
        public static T Parse<T>(string name) where T : struct
        {
            foreach (T value in Enum.GetValues(typeof(T)))
                if (string.Equals(Name(value), name, StringComparison.OrdinalIgnoreCase)) return value;
            throw Servers.Fail(Servers.E_INVALIDARG, $"'{name}' is no {typeof(T).Name}");
        }

        /// <summary>One rule for the ProgID of a device and data type, such as TI83P.Program.</summary>
        public static string ProgId(TIDEVICETYPE device, ti_data_types dataType) => Name(device) + "." + Name(dataType);

        /// <summary>The file extension for a data type on a device, such as 83p1b for a TI83P program.</summary>
        public static string Extension(int dataType, TIDEVICETYPE device)
        {
            string deviceName = Name(device);
            if (deviceName.StartsWith("TI")) deviceName = deviceName.Substring(2);
            return deviceName.ToLowerInvariant() + dataType.ToString("x2");
        }
    }
}
