/*
 * Declares a dual COM interface for naming a variable, setting its device and memory type, and
 * loading or saving it from a device or a file, with lock and unlock pairs for the variable and
 * the file. Every member is a runtime-implemented interop stub, so each call crosses into the COM
 * object. Strings are marshaled as BSTRs and object references as interface pointers. The device
 * and file methods take optional arguments, and the caller's compiler fills in any that are
 * omitted from the declared defaults.
 */
namespace NordeRio
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using TIDEVICETYPE = TIFILEMANAGERLib.TIDEVICETYPE;

    /// <summary>
    /// The interface is dual, so callers can bind either through the DispIds
    /// or by vtable slot. Because of the vtable binding, members and property accessors must stay
    /// in this declaration order, or early-bound calls reach the wrong method.
    /// </summary>
    [ComImport, Guid("3D25B0B6-2A43-4DD2-864C-6FA8D8415EA5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVarData : IVarExBase
    {
        /// <summary>
        /// Get-only, so this property has a single vtable slot, and the returned reference is
        /// marshaled as a COM interface pointer.
        /// </summary>
        [DispId(1)]
        ILink ILink { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        IVar IVar { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// StreamType crosses as the enum's integer value. AdviseStream2 at 0x17 takes the same
        /// pair with the stream type given as a string instead.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AdviseStream(ti_stream_types StreamType, [MarshalAs(UnmanagedType.BStr)] string sStreamValue);

        /// <summary>
        /// The stream reference is passed in only, so a reference replaced by the callee is not
        /// copied back to the caller.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetStream([In, MarshalAs(UnmanagedType.Interface)] ISeqStream pStream);

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendKey([MarshalAs(UnmanagedType.BStr)] string sKeyStrokes);

        /// <summary>
        /// There are four out values, and psTag is passed by ref, so it must hold a value before
        /// the call and carries one back. pDirectory arrives as a VARIANT that the marshaler
        /// unpacks into a .NET object.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetStatus(
            [MarshalAs(UnmanagedType.BStr)] out string psCalcName,
            out int plFreeMem,
            [MarshalAs(UnmanagedType.Struct)] out object pDirectory,
            out int plElements,
            [MarshalAs(UnmanagedType.BStr)]
            ref string psTag);

        /// <summary>
        /// The getter is declared before the setter here, unlike VarName, MemoryType, FileName and
        /// Tag below, which list the setter first.
        /// </summary>
        [DispId(7)]
        TIDEVICETYPE DeviceType { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(8)]
        TIDEVICECLASS DeviceClass { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Omitted arguments default to "", ti_data_types.TI_Null and 0. For example,
        /// LoadFromDevice("X") sends DataType TI_Null and bShowProgress 0. bShowProgress is an int,
        /// not a bool, so callers pass an integer such as 0 or 1.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LoadFromDevice(
            [In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")]
            string sVarName,
            [In, Optional, DefaultParameterValue(ti_data_types.TI_Null)]
            ti_data_types DataType,
            [In, Optional, DefaultParameterValue(0)]
            int bShowProgress);

        /// <summary>
        /// This has the same defaults as LoadFromDevice without the data type: sVarName "" and
        /// bShowProgress 0.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendToDevice(
            [In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")]
            string sVarName,
            [In, Optional, DefaultParameterValue(0)]
            int bShowProgress);

        /// <summary>
        /// bLockFile defaults to 1, unlike the progress flags, so LoadFromFile() with no arguments
        /// passes sFileName "" and bLockFile 1.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LoadFromFile(
            [In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")]
            string sFileName,
            [In, Optional, DefaultParameterValue(1)]
            int bLockFile);

        /// <summary>
        /// The defaults are sFileName "", bAppendExt 1 and bLockFile 1, so omitting the flags turns
        /// both on.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveToFile(
            [In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")]
            string sFileName,
            [In, Optional, DefaultParameterValue(1)]
            int bAppendExt,
            [In, Optional, DefaultParameterValue(1)]
            int bLockFile);

        /// <summary>
        /// The setter precedes the getter in this declaration, so its vtable slot comes first.
        /// Swapping them would send early-bound reads to the set method.
        /// </summary>
        [DispId(13)]
        string VarName { [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(14)]
        TIMEMORYTYPE MemoryType { [param: In] [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(15)]
        string FileName { [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// 0x10 is 16, which continues the ids after 15. FileHandle and VarSize have getters only.
        /// </summary>
        [DispId(0x10)]
        int FileHandle { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x11)]
        int VarSize { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x12)]
        string Tag { [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// 0x13 (19), 20 and 0x15 (21) are consecutive ids written in mixed bases.
        /// LockVar/UnlockVar and LockFile/UnlockFile are declared as pairs.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LockVar();

        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UnlockVar();

        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LockFile();

        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UnlockFile();

        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AdviseStream2([MarshalAs(UnmanagedType.BStr)] string sStreamType, [MarshalAs(UnmanagedType.BStr)] string sStreamValue);

        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDeviceTypeFromString([MarshalAs(UnmanagedType.BStr)] string sDevType);

        /// <summary>
        /// The DispIds jump from 0x18 (24) to 100 here, then continue at 0x65 (101) and 0x66 (102).
        /// As with VarName, the setter slot comes before the getter slot.
        /// </summary>
        [DispId(100)]
        TIVarEx IVarEx { [param: In, MarshalAs(UnmanagedType.Interface)] [DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; [DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetDataTypeExtension();

        /// <summary>
        /// psVarName is passed by reference as a BSTR, so the callee can hand back a different
        /// string through the same variable.
        /// </summary>
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ValidateVarName([MarshalAs(UnmanagedType.BStr)] ref string psVarName);
    }
}
