// Stand-in for the native file manager server behind TIFileManagerClass. It identifies files in the
// plain variable file layout (VarFile.cs), keeps creator documents by ProgID in the process in
// place of the registry, and converts files by writing them again. It opens no program or window.
namespace StandIns
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using TIFILEMANAGERLib;

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class FileManagerServer : ITIFileManager, IMorphFiles
    {
        sealed class CreatorDoc
        {
            public int Number;
            public string ExecutedFile, ExecutedVerb;
            public int DialogParent;
        }

        static readonly Dictionary<string, CreatorDoc> creatorDocs = new Dictionary<string, CreatorDoc>();
        static readonly Dictionary<string, int> iconHandles = new Dictionary<string, int>();
        static int registrations;

        int errorParent;
        string errorTitle;

        static CreatorDoc Entry(string sProgID)
        {
            lock (creatorDocs)
            {
                return creatorDocs.TryGetValue(sProgID ?? "", out CreatorDoc doc) ? doc
                    : throw Servers.Fail(Servers.REGDB_E_CLASSNOTREG, $"no creator document is registered for '{sProgID}'");
            }
        }

        public string IdentifyFile(string sFilePath)
        {
            var fields = VarFile.Read(sFilePath, out _);
            return VarFile.ProgId(VarFile.Parse<TIDEVICETYPE>(fields["DeviceType"]), VarFile.Parse<ti_data_types>(fields["DataType"]));
        }

        public string IdentifyCode(TIDEVICETYPE DeviceType, ti_data_types DataType, object Code) => VarFile.ProgId(DeviceType, DataType);

        public void GetDescription(object pCode, TIDEVICETYPE DeviceType, ti_data_types DataType, out string pVal)
        {
            pVal = $"{VarFile.Name(DataType)} ({pCode}) for {VarFile.Name(DeviceType)}";
        }

        public void RegCreatorDoc(string sProgID, int bShow, reg_types RegType)
        {
            if (string.IsNullOrEmpty(sProgID)) throw Servers.Fail(Servers.E_INVALIDARG, "no ProgID");
            lock (creatorDocs)
            {
                if (RegType == reg_types.REGTYPE_UNREGISTER)
                {
                    Entry(sProgID);
                    creatorDocs.Remove(sProgID);
                }
                else if (RegType == reg_types.REGTYPE_REGISTER || !creatorDocs.ContainsKey(sProgID))
                {
                    creatorDocs[sProgID] = new CreatorDoc { Number = ++registrations };
                }
            }
        }

        public string get_CreatorDocName(string sProgID)
        {
            Entry(sProgID);
            return sProgID.Replace('.', ' ') + " document";
        }

        public string get_ExePath(string sProgID)
        {
            Entry(sProgID);
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sProgID + ".exe");
        }

        public void GetIconLocation(string sProgID, out string psIconPath, out int pIconIdx)
        {
            psIconPath = get_ExePath(sProgID);
            pIconIdx = Entry(sProgID).Number;
        }

        static int IconHandle(string sProgID, string size)
        {
            Entry(sProgID);
            lock (iconHandles)
            {
                string key = sProgID + "/" + size;
                if (!iconHandles.TryGetValue(key, out int handle)) iconHandles[key] = handle = 0x100 + iconHandles.Count;
                return handle;
            }
        }

        public int get_LargeIcon(string sProgID) => IconHandle(sProgID, "large");

        public int get_SmallIcon(string sProgID) => IconHandle(sProgID, "small");

        public int get_TIConnectIcon(string sProgID) => IconHandle(sProgID, "connect");

        public void CreatorExecute(string sProgID, string sFilePath, string sVerb)
        {
            CreatorDoc doc = Entry(sProgID);
            if (!File.Exists(sFilePath)) throw new FileNotFoundException("no such file", sFilePath);
            doc.ExecutedFile = sFilePath;
            doc.ExecutedVerb = sVerb;
        }

        public void ShowNewCreatorDocDlg(int hwndParent, string sDefProgID) => Entry(sDefProgID).DialogParent = hwndParent;

        public void PutErrMsgInfo(int hwndParent, string sTitle)
        {
            errorParent = hwndParent;
            errorTitle = sTitle;
        }

        public void GetErrMsgInfo(out int phwndParent, out string psTitle)
        {
            phwndParent = errorParent;
            psTitle = errorTitle;
        }

        public void IdentifyConverter(string sFilePath, ref string psProgID) => psProgID = IdentifyFile(sFilePath) + ".Converter";

        public void ConvertThisFile(string srcPathFileName, string trgtDeviceInternalName, TIDEVICETYPE trgtDeviceType, TIMEMORYTYPE trgtMemoryType, object vFromParam, out string trgtPathFileName, int conversionRestrictions)
        {
            var fields = VarFile.Read(srcPathFileName, out byte[] data);
            if (trgtDeviceType == TIDEVICETYPE.TIDEVICETYPE_NULL || string.IsNullOrEmpty(trgtDeviceInternalName))
                throw Servers.Fail(Servers.E_INVALIDARG, "no target device or name");
            fields["VarName"] = trgtDeviceInternalName;
            fields["DeviceType"] = VarFile.Name(trgtDeviceType);
            fields["MemoryType"] = VarFile.Name(trgtMemoryType);
            string extension = VarFile.Extension((int)VarFile.Parse<ti_data_types>(fields["DataType"]), trgtDeviceType);
            trgtPathFileName = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(srcPathFileName)), trgtDeviceInternalName + "." + extension);
            VarFile.Write(trgtPathFileName, fields, data);
        }
    }
}
