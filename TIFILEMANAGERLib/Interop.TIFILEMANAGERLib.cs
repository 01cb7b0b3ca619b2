/*
 * Declares managed views of a COM file-manager component: a creatable class, the two dual
 * interfaces ITIFileManager and IMorphFiles, an event sink helper, an event provider built on a
 * connection point container, and enums that cross COM as integers. Calls on TIFileManagerClass go
 * to the native object through the interfaces it implements. Strings travel as BSTRs, object
 * parameters as VARIANTs, and window and icon handles as 32-bit ints. Every class member carrying
 * a DispId has the same ID as the ITIFileManager member of the same name. The event provider only
 * stores its container until Init looks up the connection point and creates the sink list.
 */
namespace TIFILEMANAGERLib {
    
    
    /// <summary>
    /// This is a COM class: the CLR creates the native object from this GUID, and each extern
    /// member forwards to it. The ComSourceInterfaces string lists the event interface names,
    /// separated by nulls and ending in a double null.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("78F550D8-AB44-42F5-BD18-BC5ECA784DF9")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("TIFILEMANAGERLib._ITIFileManagerEvents\0\0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class TIFileManagerClass : ITIFileManager, TIFileManager, _ITIFileManagerEvents_Event, IMorphFiles {
        
        /// <summary>
        /// InternalCall with no body makes the runtime send the call to the native object. The path
        /// goes in as a BSTR, and the returned BSTR becomes a managed string, which is null if the
        /// native side returns a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string IdentifyFile([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFilePath) ;
        
        /// <summary>
        /// Takes a ProgID string and returns a BSTR. Dispatch ID 5 is the same as
        /// ITIFileManager.get_ExePath, so early-bound and late-bound callers reach the same member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ExePath([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID) ;
        
        /// <summary>
        /// Has the same ProgID-in, BSTR-out shape as get_ExePath, under dispatch ID 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern string get_CreatorDocName([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID) ;
        
        /// <summary>
        /// The return is an int because stdole.OLE_HANDLE is a 32-bit handle alias. ComAliasName
        /// only records that alias for the type library, so the value is marshaled as a plain int
        /// with no handle wrapping.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern int get_LargeIcon([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID) ;
        
        /// <summary>
        /// Has the same OLE_HANDLE-as-int return as get_LargeIcon, under dispatch ID 12.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        public virtual extern int get_SmallIcon([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID) ;
        
        /// <summary>
        /// Has the same OLE_HANDLE-as-int return as get_LargeIcon, under dispatch ID 13.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int get_TIConnectIcon([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID) ;
        
        /// <summary>
        /// psProgID is ref, so a BSTR travels both ways: the caller's string goes in, and whatever
        /// the native object leaves there comes back. The class gives it no DispId; through
        /// IMorphFiles it is dispatch ID 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IdentifyConverter([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFilePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string psProgID) ;
        
        /// <summary>
        /// There are two BSTR inputs, two enums passed as their integer values, a VARIANT for the
        /// object, an out BSTR for the produced path and an int restriction value. The class gives
        /// it no DispId; through IMorphFiles it is ID 1. A failing HRESULT is raised as an
        /// exception, so no path is returned in that case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ConvertThisFile([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcPathFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string trgtDeviceInternalName, [System.Runtime.InteropServices.In()] TIDEVICETYPE trgtDeviceType, [System.Runtime.InteropServices.In()] TIMEMORYTYPE trgtMemoryType, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vFromParam, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string trgtPathFileName, [System.Runtime.InteropServices.In()] int conversionRestrictions) ;
        
        /// <summary>
        /// pCode is marshaled as a VARIANT, so any boxed value the marshaler can convert is
        /// accepted. DeviceType and DataType go across as integers, and the description comes back
        /// only through the out BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetDescription([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pCode, [System.Runtime.InteropServices.In()] TIDEVICETYPE DeviceType, [System.Runtime.InteropServices.In()] ti_data_types DataType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pVal) ;
        
        /// <summary>
        /// Returns nothing directly. Both results come back through out parameters: a BSTR path and
        /// an int index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void GetIconLocation([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string psIconPath, out int pIconIdx) ;
        
        /// <summary>
        /// Matches PutErrMsgInfo's two values in the opposite direction. Both are out parameters
        /// filled by the native object, with the window handle as an OLE_HANDLE int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void GetErrMsgInfo([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] out int phwndParent, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string psTitle) ;
        
        /// <summary>
        /// The window handle is a 32-bit int. An IntPtr from managed UI code must be narrowed with
        /// ToInt32, which throws OverflowException in a 64-bit process when the value does not fit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void PutErrMsgInfo([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndParent, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sTitle) ;
        
        /// <summary>
        /// Takes three BSTR inputs and returns no result. A native failure shows up only as an
        /// exception raised from the failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void CreatorExecute([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFilePath, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sVerb) ;
        
        /// <summary>
        /// The two enum parameters have no In attribute, unlike their neighbours. Value types
        /// passed by value only flow inward anyway, so this changes nothing. Code travels as a
        /// VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string IdentifyCode(TIDEVICETYPE DeviceType, ti_data_types DataType, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Code) ;
        
        /// <summary>
        /// The handle needs the same narrowing to int as in PutErrMsgInfo. sDefProgID is passed as
        /// a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void ShowNewCreatorDocDlg([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndParent, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sDefProgID) ;
        
        /// <summary>
        /// bShow is an int rather than a bool. No bool conversion happens, so whatever int the
        /// caller gives reaches the native side unchanged. RegType is sent as 0, 1 or 2 for the
        /// named reg_types values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void RegCreatorDoc([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID, [System.Runtime.InteropServices.In()] int bShow, [System.Runtime.InteropServices.In()] reg_types RegType) ;
        
    }
    
    /// <summary>
    /// Because the interface is dual, callers can bind through the vtable or through IDispatch with
    /// IDs 1 to 3. In a ComImport interface the declaration order sets the vtable slots, so
    /// reordering or inserting members would make calls land on the wrong native methods.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2BCA3EAE-094B-428E-82A5-D249243CFDCA")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IMorphFiles {
        
        /// <summary>
        /// First slot after IUnknown's three and IDispatch's four methods, which is index 7
        /// counting from zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void ConvertThisFile([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcPathFileName, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string trgtDeviceInternalName, [System.Runtime.InteropServices.In()] TIDEVICETYPE trgtDeviceType, [System.Runtime.InteropServices.In()] TIMEMORYTYPE trgtMemoryType, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vFromParam, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string trgtPathFileName, [System.Runtime.InteropServices.In()] int conversionRestrictions) ;
        
        /// <summary>
        /// Index 8 by the same count. It must stay between ConvertThisFile and IdentifyConverter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void GetDescription([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pCode, [System.Runtime.InteropServices.In()] TIDEVICETYPE DeviceType, [System.Runtime.InteropServices.In()] ti_data_types DataType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pVal) ;
        
        /// <summary>
        /// Index 9, the last slot of this interface. psProgID is in/out here just as it is on the
        /// class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void IdentifyConverter([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFilePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string psProgID) ;
    }
    
    // <summary>
    // TIDEVICETYPE
    // </summary>
    public enum TIDEVICETYPE {
        
        /// <summary>
        /// These values cross COM as plain integers, so each number must equal the native library's
        /// value. Renumbering a member would silently send a different device type.
        /// </summary>
        TIDEVICETYPE_NULL = 0,
        
        TIDEVICETYPE_PC = 1,
        
        TIDEVICETYPE_RESERVED = 2,
        
        TIDEVICETYPE_TI73 = 3,
        
        TIDEVICETYPE_TI83 = 4,
        
        TIDEVICETYPE_TI83P = 5,
        
        TIDEVICETYPE_TI85 = 6,
        
        TIDEVICETYPE_TI89 = 7,
        
        TIDEVICETYPE_TI92 = 8,
        
        TIDEVICETYPE_TI92P = 9,
        
        TIDEVICETYPE_V200 = 10,
        
        TIDEVICETYPE_TI83PSE = 11,
        
        TIDEVICETYPE_TI86 = 12,
        
        TIDEVICETYPE_TI84P = 13,
        
        TIDEVICETYPE_TI84PSE = 14,
        
        TIDEVICETYPE_TI89T = 15,
        
        TIDEVICETYPE_CBL = 16,
        
        TIDEVICETYPE_CBL2 = 17,
        
        TIDEVICETYPE_CBR = 18,
        
        /// <summary>
        /// Equals 19, one past TIDEVICETYPE_CBR (18). A check of 0 &lt;= v &lt; TIDEVICETYPE_LAST
        /// therefore covers every other member. Any int cast to this enum still compiles, so
        /// out-of-range values are not rejected by the type.
        /// </summary>
        TIDEVICETYPE_LAST = 19,
    }
    
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM sees
    /// this object only through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ITIFileManagerEvents_SinkHelper : _ITIFileManagerEvents {
        
        /// <summary>
        /// Set to 0 by the constructor. As a public field it has no validation, so any value
        /// written to it is kept as is.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only code in this assembly can create sink helpers.
        /// </summary>
        internal _ITIFileManagerEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    internal sealed partial class _ITIFileManagerEvents_EventProvider : _ITIFileManagerEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Obtained by casting the constructor's argument. Init asks it for the connection point of
        /// the event interface.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Untyped list created in Init. It stays null until Init has run, so reading it earlier
        /// throws NullReferenceException.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Filled through the out parameter of FindConnectionPoint in Init, and null before that
        /// call succeeds.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Must run before the connection point or the sink list is used, because the constructor
        /// sets neither of them.
        /// </summary>
        private void Init() {
            // Type.GUID gives the event interface's GUID. FindConnectionPoint takes it by ref,
            // which is why it is copied into a local variable first.
            System.Guid eventsGuid = typeof(_ITIFileManagerEvents).GUID;
            // A failing HRESULT here, for example when the container has no connection point for
            // this GUID, is raised as an exception. The sink list is created afterwards, so in
            // that case it stays null.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Only the container is kept. The cast throws InvalidCastException if the object does not
        /// implement UCOMIConnectionPointContainer. A null container passes the cast but makes Init
        /// throw NullReferenceException.
        /// </summary>
        public _ITIFileManagerEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// A dual interface whose dispatch IDs run from 4 to 16 in declaration order. ComImport
    /// interfaces bind by vtable position, so the order must stay as written, and each ID must
    /// match the TIFileManagerClass member of the same name.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("15B183AF-103D-4FA5-B6A3-0517F79D862A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ITIFileManager {
        
        /// <summary>
        /// Vtable index 7, the first slot after the seven IUnknown and IDispatch methods. It
        /// returns a BSTR for the given ProgID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_CreatorDocName([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID) ;
        
        /// <summary>
        /// Index 8. It takes and returns BSTRs like get_CreatorDocName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ExePath([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID) ;
        
        /// <summary>
        /// Index 9. It takes a file path rather than a ProgID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string IdentifyFile([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFilePath) ;
        
        /// <summary>
        /// Index 10. Two enums go across as integers and Code as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string IdentifyCode(TIDEVICETYPE DeviceType, ti_data_types DataType, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Code) ;
        
        /// <summary>
        /// Index 11. It has three BSTR inputs and no result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void CreatorExecute([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFilePath, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sVerb) ;
        
        /// <summary>
        /// Index 12. The parent window is a 32-bit OLE_HANDLE int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void ShowNewCreatorDocDlg([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndParent, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sDefProgID) ;
        
        /// <summary>
        /// Index 13. bShow is passed as an int without bool conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void RegCreatorDoc([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID, [System.Runtime.InteropServices.In()] int bShow, [System.Runtime.InteropServices.In()] reg_types RegType) ;
        
        /// <summary>
        /// Index 14. The icon handle comes back as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        int get_LargeIcon([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID) ;
        
        /// <summary>
        /// Index 15. It has the same int handle return as get_LargeIcon.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        int get_SmallIcon([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID) ;
        
        /// <summary>
        /// Index 16. It has the same int handle return as get_LargeIcon.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        int get_TIConnectIcon([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID) ;
        
        /// <summary>
        /// Index 17. It returns a BSTR and an int through out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void GetIconLocation([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProgID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string psIconPath, out int pIconIdx) ;
        
        /// <summary>
        /// Index 18. Both values are out parameters filled by the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void GetErrMsgInfo([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] out int phwndParent, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string psTitle) ;
        
        /// <summary>
        /// Index 19, the last slot. Its parameters mirror GetErrMsgInfo as inputs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void PutErrMsgInfo([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndParent, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sTitle) ;
    }
    
    // <summary>
    // TIMEMORYTYPE
    // </summary>
    public enum TIMEMORYTYPE {
        
        /// <summary>
        /// The values are not contiguous (-1, 0, 128), so a loop or range check over them would
        /// also cover unnamed values. Compare against the named members instead.
        /// </summary>
        MEM_UNKNOWN = -1,
        
        MEM_RAM = 0,
        
        MEM_ARCHIVE = 128,
    }
    
    // <summary>
    // reg_types
    // </summary>
    public enum reg_types {
        
        /// <summary>
        /// Sent to RegCreatorDoc as an int. Only 0, 1 and 2 are named, though any int cast to
        /// reg_types compiles.
        /// </summary>
        REGTYPE_UNREGISTER = 0,
        
        REGTYPE_REGISTER = 1,
        
        REGTYPE_REGISTER_IFUNREG = 2,
    }
    
    // <summary>
    // ti_data_types
    // </summary>
    public enum ti_data_types {
        
        /// <summary>
        /// Numbered from 0 to 60 without gaps, so a value can index a 61-entry table. Each number
        /// must match the native numbering used by IdentifyCode and GetDescription.
        /// </summary>
        TI_Null = 0,
        
        TI_All = 1,
        
        TI_AppVariable = 2,
        
        TI_AssemblyProgram = 3,
        
        TI_BackupImage = 4,
        
        TI_BaseCode = 5,
        
        TI_ComplexList = 6,
        
        TI_ComplexMatrix = 7,
        
        TI_ComplexNum = 8,
        
        TI_ComplexVector = 9,
        
        TI_DataObject = 10,
        
        TI_DiffEqGdb = 11,
        
        TI_DiffEqRange = 12,
        
        TI_Equation = 13,
        
        TI_Expression = 14,
        
        TI_ExpressionList = 15,
        
        TI_ExpressionMatrix = 16,
        
        TI_FlashApp = 17,
        
        TI_Function = 18,
        
        TI_Gdb = 19,
        
        TI_GeometryFigure = 20,
        
        TI_GeometryMacro = 21,
        
        TI_Group = 22,
        
        TI_NativeFunction = 23,
        
        TI_ParametricGdb = 24,
        
        TI_ParametricRange = 25,
        
        TI_Picture = 26,
        
        TI_Program = 27,
        
        TI_PolarGdb = 28,
        
        TI_PolarRange = 29,
        
        TI_RealList = 30,
        
        TI_RealMatrix = 31,
        
        TI_RealNum = 32,
        
        TI_RealVector = 33,
        
        TI_String = 34,
        
        TI_TableSetup = 35,
        
        TI_TextObject = 36,
        
        TI_UserZoomWin = 37,
        
        TI_WindowRange = 38,
        
        TI_FlashCertificate = 39,
        
        TI_Datatype = 40,
        
        TI_ScreenShot = 41,
        
        TI_Folder = 42,
        
        TI_DMProgram = 43,
        
        TI_CBLFlashApp = 44,
        
        TI_Sample = 45,
        
        TI_List = 46,
        
        TI_DMSupPgm = 47,
        
        TI_DMSupApp = 48,
        
        TI_DMStrTbl = 49,
        
        TI_DMDatTbl = 50,
        
        TI_DMSetup = 51,
        
        TI_DMFlash = 52,
        
        TI_Constant = 53,
        
        TI_Fraction = 54,
        
        TI_UnitFraction = 55,
        
        TI_IDList = 56,
        
        TI_CategoricalList = 57,
        
        TI_ClockData = 58,
        
        TI_ProtProgram = 59,
        
        /// <summary>
        /// Equals 60, one past TI_ProtProgram (59). A check of 0 &lt;= v &lt; TI_Last therefore
        /// covers every other member.
        /// </summary>
        TI_Last = 60,
    }
}
