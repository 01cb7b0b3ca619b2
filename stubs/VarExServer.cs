// Stand-in for the native variable server behind TIVarExClass: one calculator variable, kept in
// memory, saved to and loaded from files in the plain layout (VarFile.cs), and moved over a Link
// to a stand-in device or through an ISeqStream.
namespace StandIns
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using NordeRio;
    using TIDEVICETYPE = TIFILEMANAGERLib.TIDEVICETYPE;

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class VarExServer : TIVarEx, IVarEx2, IVarData, IVar
    {
        /// <summary>The files held locked, by full path, and the object that holds each.</summary>
        static readonly Dictionary<string, VarExServer> lockedFiles = new Dictionary<string, VarExServer>();
        static int fileHandles;

        string varName = "", fileName = "", tag = "", lockedFile;
        TIDEVICETYPE deviceType;
        ti_data_types dataType;
        TIMEMORYTYPE memoryType;
        byte[] data = new byte[0];
        bool varLocked;
        int fileHandle;
        Link link;

        /// <summary>Refuses a change to the variable while it is locked.</summary>
        void Change()
        {
            if (varLocked) throw Servers.Fail(Servers.E_ACCESSDENIED, $"the variable '{varName}' is locked");
        }

        Dictionary<string, string> Fields() => new Dictionary<string, string>
        {
            ["VarName"] = varName,
            ["DeviceType"] = VarFile.Name(deviceType),
            ["DataType"] = VarFile.Name(dataType),
            ["MemoryType"] = VarFile.Name(memoryType),
        };

        void Take(Dictionary<string, string> fields, byte[] bytes)
        {
            Change();
            (varName, deviceType, dataType, memoryType, data) = (fields["VarName"], VarFile.Parse<TIDEVICETYPE>(fields["DeviceType"]),
                VarFile.Parse<ti_data_types>(fields["DataType"]), VarFile.Parse<TIMEMORYTYPE>(fields["MemoryType"]), bytes);
        }

        /// <summary>Puts this variable into the given one.</summary>
        internal void CopyTo(VarExServer target)
        {
            target.Change();
            (target.varName, target.deviceType, target.dataType, target.memoryType, target.data) = (varName, deviceType, dataType, memoryType, data);
        }

        internal byte[] Encode() => VarFile.Encode(Fields(), data);

        internal static VarExServer Decode(byte[] bytes)
        {
            var read = new VarExServer();
            read.Take(VarFile.Decode(bytes, out byte[] body), body);
            return read;
        }

        internal ti_data_types DataType => dataType;

        // Files

        string FullPath(string sFileName)
        {
            string path = string.IsNullOrEmpty(sFileName) ? fileName : sFileName;
            if (string.IsNullOrEmpty(path)) throw Servers.Fail(Servers.E_INVALIDARG, "no file name");
            return Path.GetFullPath(path);
        }

        static void CheckNotLockedByOther(string path, VarExServer asking)
        {
            lock (lockedFiles)
            {
                if (lockedFiles.TryGetValue(path, out VarExServer holder) && holder != asking)
                    throw Servers.Fail(Servers.SHARING_VIOLATION, $"'{path}' is locked by another variable");
            }
        }

        void Lock(string path)
        {
            lock (lockedFiles)
            {
                CheckNotLockedByOther(path, this);
                UnlockFile();
                lockedFiles[path] = this;
                lockedFile = path;
                fileHandle = ++fileHandles;
            }
        }

        public void SaveToFile(string sFileName = "", int bAppendExt = 1, int bLockFile = 1)
        {
            string path = FullPath(sFileName), extension = "." + GetDataTypeExtension();
            if (bAppendExt != 0 && !path.EndsWith(extension, StringComparison.OrdinalIgnoreCase)) path += extension;
            CheckNotLockedByOther(path, this);
            VarFile.Write(path, Fields(), data);
            fileName = path;
            if (bLockFile != 0) Lock(path);
        }

        public void LoadFromFile(string sFileName = "", int bLockFile = 1)
        {
            string path = FullPath(sFileName);
            CheckNotLockedByOther(path, this);
            Take(VarFile.Read(path, out byte[] bytes), bytes);
            fileName = path;
            if (bLockFile != 0) Lock(path);
        }

        public void LockFile() => Lock(FullPath(""));

        public void UnlockFile()
        {
            lock (lockedFiles)
            {
                if (lockedFile != null) lockedFiles.Remove(lockedFile);
                lockedFile = null;
                fileHandle = 0;
            }
        }

        public void GetInfoInsideFile(string sFileName, out string psVarName, out TIDEVICETYPE pDeviceType, out ti_data_types pDataType)
        {
            var fields = VarFile.Read(sFileName, out _);
            psVarName = fields["VarName"];
            pDeviceType = VarFile.Parse<TIDEVICETYPE>(fields["DeviceType"]);
            pDataType = VarFile.Parse<ti_data_types>(fields["DataType"]);
        }

        public void GetFieldsFromFile(string sFileName, out object pFieldNames, out object pFieldValues, out int plElements)
        {
            var fields = VarFile.Read(sFileName, out _);
            pFieldNames = fields.Keys.ToArray();
            pFieldValues = fields.Values.ToArray();
            plElements = fields.Count;
        }

        public void SetFieldsInFile(string sFileName, ref object pFieldNames, ref object pFieldValues, ref int plElements)
        {
            string path = Path.GetFullPath(sFileName);
            CheckNotLockedByOther(path, this);
            var fields = VarFile.Read(path, out byte[] bytes);
            var names = (Array)pFieldNames;
            var values = (Array)pFieldValues;
            for (int i = 0; i < plElements; i++) fields[Convert.ToString(names.GetValue(i))] = Convert.ToString(values.GetValue(i));
            VarFile.Write(path, fields, bytes);
        }

        // Names, types and their strings

        static bool IsValidName(string name) => !string.IsNullOrEmpty(name) && name.Length <= 8 && char.IsLetter(name[0]) && name.All(char.IsLetterOrDigit);

        public void IsVarNameValid(ti_data_types DataType, ref string psVarName)
        {
            if (!IsValidName(psVarName)) throw Servers.Fail(Servers.E_INVALIDARG, $"'{psVarName}' is no valid name for {VarFile.Name(DataType)}");
        }

        /// <summary>Keeps the letters and digits, starts the name with a letter and cuts it to eight characters.</summary>
        public void ValidateVarName(ti_data_types DataType, TIDEVICETYPE DeviceType, ref string psVarName)
        {
            string name = new string((psVarName ?? "").Where(char.IsLetterOrDigit).ToArray());
            if (name.Length == 0 || !char.IsLetter(name[0])) name = "V" + name;
            psVarName = name.Length > 8 ? name.Substring(0, 8) : name;
        }

        public void ValidateVarName(ref string psVarName) => ValidateVarName(dataType, deviceType, ref psVarName);

        public string GetStringFromDataType(ti_data_types DataType) => VarFile.Name(DataType);

        public ti_data_types GetDataTypeFromString(string sDataType) => VarFile.Parse<ti_data_types>(sDataType);

        public string GetStringFromDeviceType(TIDEVICETYPE DeviceType) => VarFile.Name(DeviceType);

        public TIDEVICETYPE GetDeviceTypeFromString(string sDeviceType) => VarFile.Parse<TIDEVICETYPE>(sDeviceType);

        public void SetDeviceTypeFromString(string sDevType) => DeviceType = GetDeviceTypeFromString(sDevType);

        public string GetDataTypeExtension(ti_data_types DataType, TIDEVICETYPE DeviceType) => VarFile.Extension((int)DataType, DeviceType);

        public string GetDataTypeExtension() => GetDataTypeExtension(dataType, deviceType);

        // The device

        public void AdviseStream(ti_stream_types StreamType, string sStreamValue)
        {
            if (StreamType <= ti_stream_types.TI_NullStream || StreamType >= ti_stream_types.TI_LastStream)
                throw Servers.Fail(Servers.E_INVALIDARG, $"{StreamType} is no link");
            link = Link.Device(VarFile.Name(StreamType) + ":" + sStreamValue);
        }

        public void AdviseStream2(string sStreamType, string sStreamValue) => AdviseStream(VarFile.Parse<ti_stream_types>(sStreamType), sStreamValue);

        public void SetStream(ISeqStream pStream) => link = Link.Stream(pStream);

        Link Linked => link ?? throw Servers.Fail(Servers.E_INVALIDARG, "no link is chosen");

        public void SendToDevice(string sVarName = "", int bShowProgress = 0)
        {
            var copy = new VarExServer();
            CopyTo(copy);
            if (!string.IsNullOrEmpty(sVarName)) copy.varName = sVarName;
            Linked.Send(copy);
        }

        public void LoadFromDevice(string sVarName = "", ti_data_types DataType = ti_data_types.TI_Null, int bShowProgress = 0)
        {
            Linked.Receive(sVarName, DataType).CopyTo(this);
        }

        public void GetStatus(out string psCalcName, out int plFreeMem, out object pDirectory, out int plElements, ref string psTag)
        {
            string[] names = Linked.Status(out psCalcName, out plFreeMem);
            pDirectory = names;
            plElements = names.Length;
        }

        public void SendKey(string sKeyStrokes) => Linked.SendKey(sKeyStrokes);

        public Guid GetLinkCLSIDFromDeviceType(TIDEVICETYPE DeviceType)
        {
            if (DeviceType == TIDEVICETYPE.TIDEVICETYPE_NULL) throw Servers.Fail(Servers.E_INVALIDARG, "no device type");
            return typeof(Link).GUID;
        }

        // The variable

        public void Copy(TIVarEx pDestTIVarEx) => CopyTo((VarExServer)pDestTIVarEx);

        public void LockVar() => varLocked = true;

        public void UnlockVar() => varLocked = false;

        public ILink ILink => link;

        public IVar IVar => this;

        public TIVarEx IVarEx
        {
            get => this;
            set => ((VarExServer)value).CopyTo(this);
        }

        public TIDEVICETYPE DeviceType
        {
            get => deviceType;
            set { Change(); deviceType = value; }
        }

        public TIDEVICECLASS DeviceClass
        {
            get
            {
                switch (deviceType)
                {
                    case TIDEVICETYPE.TIDEVICETYPE_PC: return TIDEVICECLASS.TIDEVICECLASS_PC;
                    case TIDEVICETYPE.TIDEVICETYPE_CBL:
                    case TIDEVICETYPE.TIDEVICETYPE_CBL2:
                    case TIDEVICETYPE.TIDEVICETYPE_CBR: return TIDEVICECLASS.TIDEVICECLASS_DATACOLLECTOR;
                    case TIDEVICETYPE.TIDEVICETYPE_NULL:
                    case TIDEVICETYPE.TIDEVICETYPE_RESERVED:
                    case TIDEVICETYPE.TIDEVICETYPE_LAST: return TIDEVICECLASS.TIDEVICECLASS_NULL;
                    default: return TIDEVICECLASS.TIDEVICECLASS_CALCULATOR;
                }
            }
        }

        public string VarName
        {
            set { Change(); varName = value; }
            get => varName;
        }

        public TIMEMORYTYPE MemoryType
        {
            set { Change(); memoryType = value; }
            get => memoryType;
        }

        public string FileName
        {
            set => fileName = value;
            get => fileName;
        }

        public int FileHandle => fileHandle;

        public int VarSize => data.Length;

        public string Tag
        {
            set => tag = value;
            get => tag;
        }
    }
}
