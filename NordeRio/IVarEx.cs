/*
 * Declares the COM interop view of a variable-exchange server: IVarEx, its default dual interface;
 * IVarEx2, whose members are reachable only through the vtable; the coclass interface TIVarEx; the
 * sequential stream the server moves data through; and a device class enum. Every method is
 * runtime-implemented, so each call goes straight to the native object through its interface slot,
 * and declaration order, not DispId, fixes that slot. None of these interfaces sets PreserveSig,
 * so a failing HRESULT reaches the caller as a COMException, and a declared return value is the
 * native retval. TIDEVICETYPE is the file manager library's enum, so the same values pass between
 * both servers.
 */
namespace NordeRio
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using TIDEVICETYPE = TIFILEMANAGERLib.TIDEVICETYPE;


    /// <summary>
    /// The default interface of TIVarExClass: the class's members that carry a DispId, in DispId
    /// order, with the class's signatures and marshaling.
    /// </summary>
    [ComImport, Guid("18396566-A06C-4E94-ACEE-1B5E1EB40CA9"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVarEx
    {
        /// <summary>
        /// IDispatch takes vtable slots 0 to 6, so AdviseStream sits in slot 7 and each member
        /// below takes the next slot. The DispIds skip 7, 8, 13 to 18 and 25 to 52, which matters
        /// only to late-bound calls. Inserting or reordering a member here shifts every later
        /// early-bound call onto another native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void AdviseStream(ti_stream_types StreamType, [MarshalAs(UnmanagedType.BStr)] string sStreamValue);
        /// <summary>
        /// The managed ISeqStream object reaches the server as a pointer to its COM callable
        /// wrapper, so the server's Read and Write calls run the caller's managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void SetStream([MarshalAs(UnmanagedType.Interface), In] ISeqStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void SendKey([MarshalAs(UnmanagedType.BStr)] string sKeyStrokes);
        /// <summary>
        /// An object marshaled as Struct travels as a VARIANT, so pDirectory comes back as whatever
        /// that variant holds, converted to a managed value. psTag is ref, so the caller's string
        /// is sent and the returned one replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void GetStatus([MarshalAs(UnmanagedType.BStr)] out string psCalcName, out int plFreeMem, [MarshalAs(UnmanagedType.Struct)] out object pDirectory, out int plElements, [MarshalAs(UnmanagedType.BStr)] ref string psTag);
        /// <summary>
        /// Default values are compiled into each caller, so omitted arguments send exactly the
        /// values written here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void LoadFromDevice([In, MarshalAs(UnmanagedType.BStr)] string sVarName = "", [In] ti_data_types DataType = ti_data_types.TI_Null, [In] int bShowProgress = 0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void SendToDevice([In, MarshalAs(UnmanagedType.BStr)] string sVarName = "", [In] int bShowProgress = 0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName = "", [In] int bLockFile = 1);
        /// <summary>
        /// Program passes bAppendExt 1 and bLockFile 0, overriding the locking default of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName = "", [In] int bAppendExt = 1, [In] int bLockFile = 1);
        /// <summary>
        /// 0x13 is 19, so LockVar through UnlockFile hold DispIds 19 to 22 in declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        void LockVar();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void UnlockVar();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        void LockFile();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        void UnlockFile();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        void AdviseStream2([MarshalAs(UnmanagedType.BStr)] string sStreamType, [MarshalAs(UnmanagedType.BStr)] string sStreamValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        void SetDeviceTypeFromString([MarshalAs(UnmanagedType.BStr)] string sDevType);
        /// <summary>
        /// TIVarEx carries the GUID of IVarEx, so marshaling the destination as Interface hands the
        /// server that object's IVarEx pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        void Copy([MarshalAs(UnmanagedType.Interface)] TIVarEx pDestTIVarEx);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
        void GetInfoInsideFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName, [MarshalAs(UnmanagedType.BStr)] out string psVarName, out TIDEVICETYPE pDeviceType, out ti_data_types pDataType);
        /// <summary>
        /// The marshaler copies the returned BSTR into a managed string and frees it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataTypeExtension(ti_data_types DataType, TIDEVICETYPE DeviceType);
        /// <summary>
        /// psVarName is an in/out BSTR: the name is sent, and the string the server returns
        /// replaces the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        void ValidateVarName(ti_data_types DataType, TIDEVICETYPE DeviceType, [MarshalAs(UnmanagedType.BStr)] ref string psVarName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)]
        TIDEVICETYPE GetDeviceTypeFromString([MarshalAs(UnmanagedType.BStr)] string sDeviceType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringFromDeviceType(TIDEVICETYPE DeviceType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
        Guid GetLinkCLSIDFromDeviceType(TIDEVICETYPE DeviceType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)]
        void IsVarNameValid(ti_data_types DataType, [MarshalAs(UnmanagedType.BStr)] ref string psVarName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)]
        ti_data_types GetDataTypeFromString([MarshalAs(UnmanagedType.BStr)] string sDataType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringFromDataType(ti_data_types DataType);
    }

    /// <summary>
    /// The members of TIVarExClass without a DispId: reached only through the vtable.
    /// </summary>
    [ComImport, Guid("229005B4-4CA9-46A9-9D7B-7C03B8B606DB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVarEx2
    {
        /// <summary>
        /// An IUnknown-based interface starts its members at vtable slot 3, after QueryInterface,
        /// AddRef and Release. With no DispIds, late binding cannot reach these members; a caller
        /// gets them by casting the object to IVarEx2, which queries for this GUID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFieldsFromFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName, [MarshalAs(UnmanagedType.Struct)] out object pFieldNames, [MarshalAs(UnmanagedType.Struct)] out object pFieldValues, out int plElements);
        /// <summary>
        /// The two field objects are marked In only, so changes the server makes to them are not
        /// copied back. plElements is In and Out, so the value the server leaves in it returns to
        /// the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFieldsInFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName, [In, MarshalAs(UnmanagedType.Struct)] ref object pFieldNames, [In, MarshalAs(UnmanagedType.Struct)] ref object pFieldValues, [In, Out] ref int plElements);
    }

    /// <summary>
    /// The coclass interface: `new TIVarEx()` creates a TIVarExClass.
    /// </summary>
    [ComImport, Guid("18396566-A06C-4E94-ACEE-1B5E1EB40CA9"), CoClass(typeof(TIVarExClass))]
    public interface TIVarEx : IVarEx, _IVarExEvents_Event
    {
    }

    /// <summary>
    /// The event dispinterface named by ComSourceInterfaces; no events of it are known.
    /// </summary>
    [ComImport, Guid("2FB7F55F-537B-4031-8080-BDA056274EF2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IVarExEvents
    {
    }

    /// <summary>
    /// Unlike _IFileDlg_Event, it names no event provider and declares no events, so TIVarEx gains
    /// no event members from it.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IVarExEvents_Event
    {
    }

    /// <summary>
    /// The base of IVarData, which declares all its members itself.
    /// </summary>
    [ComImport, Guid("2C5A88AC-276C-4A30-A53D-40A297BBE912"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVarExBase
    {
    }

    /// <summary>
    /// The link a variable is moved over (IVarData.ILink); nothing calls its members.
    /// </summary>
    [ComImport, Guid("74E13033-81AD-453B-B098-B18B7CFB288D"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ILink
    {
    }

    /// <summary>
    /// The variable itself (IVarData.IVar); nothing calls its members.
    /// </summary>
    [ComImport, Guid("D0689002-2A75-4587-A825-E6E2A89303BC"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVar
    {
    }

    /// <summary>
    /// A sequential stream, set with SetStream, through which the server moves a variable's data.
    /// </summary>
    [ComImport, Guid("A22C3EB5-E3CF-492E-BC1F-44729C7B511F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISeqStream
    {
        /// <summary>
        /// SizeParamIndex 1 makes cb the length of pv, so when the server calls a managed
        /// implementation, pv arrives holding cb bytes and what that implementation writes is
        /// copied back. pcbRead tells how many of those bytes hold data, and Link's stream reading
        /// stops at the first read that returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Read([Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] pv, uint cb, out uint pcbRead);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Write([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] pv, uint cb, out uint pcbWritten);
    }

    /// <summary>
    /// The kind of device that a TIDEVICETYPE names (IVarData.DeviceClass).
    /// </summary>
    public enum TIDEVICECLASS
    {
        /// <summary>
        /// An enum crosses COM as its underlying int, so these explicit numbers must stay equal to
        /// the server's values.
        /// </summary>
        TIDEVICECLASS_NULL = 0,
        TIDEVICECLASS_PC = 1,
        TIDEVICECLASS_CALCULATOR = 2,
        TIDEVICECLASS_DATACOLLECTOR = 3,
    }
}
