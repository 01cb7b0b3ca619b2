// Stand-in for installing the native COM servers: Servers.Register() registers a class factory for
// each stand-in server with the ole32 stand-in (ole32.c), under the CLSID of the class it serves.
namespace StandIns
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClassFactory
    {
        void CreateInstance(IntPtr outer, ref Guid iid, out IntPtr instance);
        void LockServer(int fLock);
    }

    /// <summary>Makes a new stand-in server object for each CoCreateInstance.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class ClassFactory : IClassFactory
    {
        readonly Func<object> create;

        public ClassFactory(Func<object> create) { this.create = create; }

        public void CreateInstance(IntPtr outer, ref Guid iid, out IntPtr instance)
        {
            object server = create();
            IntPtr unknown = Marshal.GetIUnknownForObject(server);
            // Mono frees an object's COM wrapper when it finalizes the object, and at shutdown it
            // finalizes in no order, so a caller's wrapper could release this one after it is
            // freed. The native servers live in another module; keep this wrapper for the process.
            GC.SuppressFinalize(server);
            try { Marshal.ThrowExceptionForHR(Marshal.QueryInterface(unknown, ref iid, out instance)); }
            finally { Marshal.Release(unknown); }
        }

        public void LockServer(int fLock) { }
    }

    public static class Servers
    {
        [DllImport("ole32.dll")]
        static extern int CoRegisterClassObject(ref Guid clsid, IntPtr factory, uint context, uint flags, out uint cookie);

        static bool registered;

        /// <summary>Registers every stand-in server once; call it before creating a class of the library.</summary>
        public static void Register()
        {
            lock (typeof(Servers))
            {
                if (registered) return;
                Add(typeof(TIFILEMANAGERLib.TIFileManagerClass), () => new FileManagerServer());
                Add(typeof(ObteVan.TIFileDlgClass), () => new FileDlgServer());
                Add(typeof(NordeRio.TIVarExClass), () => new VarExServer());
                registered = true;
            }
        }

        static void Add(Type coclass, Func<object> create)
        {
            Guid clsid = coclass.GUID;
            IntPtr factory = Marshal.GetIUnknownForObject(new ClassFactory(create));
            Marshal.ThrowExceptionForHR(CoRegisterClassObject(ref clsid, factory, 1, 1, out _));
        }

        /// <summary>An exception that reaches the caller as a failing HRESULT.</summary>
        internal static COMException Fail(int hresult, string message) => new COMException(message, hresult);

        internal const int E_INVALIDARG = unchecked((int)0x80070057);
        internal const int E_ACCESSDENIED = unchecked((int)0x80070005);
        internal const int SHARING_VIOLATION = unchecked((int)0x80070020);
        internal const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
        internal const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
    }
}
