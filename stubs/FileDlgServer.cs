// Stand-in for the native file dialog server behind TIFileDlgClass. It opens no window: ShowFileDlg
// chooses what a user who accepts the offer would, then fires OnFileOk to the sinks advised on its
// native connection point (from ole32.c).
namespace StandIns
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using ObteVan;

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class FileDlgServer : IFileDlg, UCOMIConnectionPointContainer
    {
        [DllImport("ole32.dll")]
        static extern IntPtr ConnectionPointCreate();

        [DllImport("ole32.dll")]
        static extern IntPtr ConnectionPointSink(IntPtr point, int index);

        IntPtr connectionPoint;
        string initialDirectory = ".", title;
        readonly Dictionary<string, string> subTypeFilters = new Dictionary<string, string>();
        int browseNseFiles, cancelOkEvent;

        public string InitialDirectory { set { initialDirectory = value; } }

        public string Title { set { title = value; } }

        public string this[string sProgId] { set { subTypeFilters[sProgId] = value; } }

        public int BrowseNseFiles { set { browseNseFiles = value; } }

        public int CancelOkEvent { set { cancelOkEvent = value; } }

        public void ShowFileDlg(int bOpenFileDlg, string strDefExt, string strFileName, uint dwFlags, string strNameFilter, int FilterIndex, int hwndParent, out IEnumBstr ppFiles, out int pRslt)
        {
            var chosen = new List<string>();
            if (!string.IsNullOrEmpty(strFileName))
            {
                string path = Path.GetFullPath(Path.Combine(initialDirectory, strFileName));
                if (bOpenFileDlg == 0 && !Path.HasExtension(path) && !string.IsNullOrEmpty(strDefExt)) path += "." + strDefExt.TrimStart('.');
                if (bOpenFileDlg == 0 || File.Exists(path)) chosen.Add(path);
            }
            else if (bOpenFileDlg != 0)
            {
                // strNameFilter is "Description|pattern|Description|pattern...", FilterIndex counts from 1.
                string[] filter = (strNameFilter ?? "").Split('|');
                int at = 2 * FilterIndex - 1;
                if (at > 0 && at < filter.Length)
                    chosen.AddRange(filter[at].Split(';').SelectMany(pattern => Directory.GetFiles(initialDirectory, pattern.Trim()))
                        .Select(Path.GetFullPath).Distinct().OrderBy(path => path, StringComparer.Ordinal));
            }
            for (int i = 0; i < chosen.Count && cancelOkEvent == 0; i++)
            {
                string name = chosen[i];
                if (!FireFileOk(ref name))
                {
                    chosen.Clear();
                    break;
                }
                chosen[i] = name;
            }
            ppFiles = new BstrEnumerator(chosen);
            pRslt = chosen.Count > 0 ? 1 : 0;
        }

        public void OnFileOk(ref int bResult, ref string strFileName, ref string strUpdatedFileName)
        {
            string name = strFileName;
            bResult = FireFileOk(ref name) ? 1 : 0;
            if (name != strFileName) strUpdatedFileName = name;
        }

        /// <summary>Calls OnFileOk on every advised sink until one refuses; a non-empty updated name replaces the name.</summary>
        bool FireFileOk(ref string fileName)
        {
            IntPtr unknown;
            for (int index = 0; connectionPoint != IntPtr.Zero && (unknown = ConnectionPointSink(connectionPoint, index)) != IntPtr.Zero; index++)
            {
                var sink = (_IFileDlg)Marshal.GetObjectForIUnknown(unknown);
                Marshal.Release(unknown);
                sink.OnFileOk(out int accepted, ref fileName, out string updated);
                if (!string.IsNullOrEmpty(updated)) fileName = updated;
                if (accepted == 0) return false;
            }
            return true;
        }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            if (riid != typeof(_IFileDlg).GUID) throw Servers.Fail(Servers.CONNECT_E_NOCONNECTION, $"no connection point for {riid}");
            if (connectionPoint == IntPtr.Zero) connectionPoint = ConnectionPointCreate();
            ppCP = (UCOMIConnectionPoint)Marshal.GetObjectForIUnknown(connectionPoint);
        }

        /// <summary>
        /// This throws NotImplementedException, which reaches COM callers as E_NOTIMPL, whereas a
        /// connection point container is expected to return an enumerator of its connection points.
        /// Only FindConnectionPoint works in this stub.
        /// </summary>
        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) => throw new NotImplementedException();
    }

    /// <summary>The chosen paths, one at a time.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class BstrEnumerator : IEnumBstr
    {
        readonly IList<string> paths;
        int position;

        public BstrEnumerator(IList<string> paths) { this.paths = paths; }

        public void Next(uint celt, out string ppStrings, ref uint pceltFetched)
        {
            bool fetched = celt > 0 && position < paths.Count;
            ppStrings = fetched ? paths[position++] : null;
            pceltFetched = fetched ? 1u : 0u;
        }

        public void Reset() => position = 0;

        public void Skip(uint celt) => position = (int)Math.Min(paths.Count, position + celt);

        public IEnumBstr Clone() => new BstrEnumerator(paths) { position = position };
    }
}
