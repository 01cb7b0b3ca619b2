/*
 * Declares the managed face of a COM component: one coclass whose method bodies the runtime
 * supplies by forwarding each call to the native object, plus the integer enums those calls pass.
 * Data, device and stream types travel either as these enums or as BSTR strings, and several
 * methods convert between the two forms. Results come back through out and ref parameters
 * marshaled as BSTRs and VARIANTs, with an int element count beside each VARIANT pair. With no
 * managed bodies, each enum value has to equal the number the native side expects.
 */
namespace NordeRio
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using TIDEVICETYPE = TIFILEMANAGERLib.TIDEVICETYPE;


    public enum TIMEMORYTYPE
    {
        /// <summary>
        /// Minus one keeps the unknown case apart from the zero and positive values of the other
        /// two members.
        /// </summary>
        MEM_UNKNOWN = -1,
        MEM_RAM = 0,
        MEM_ARCHIVE = 0x80,
    }

    /// <summary>
    /// ComImport with this Guid makes the runtime create the native object when the class is
    /// constructed. ClassInterfaceType.None means no class interface is generated, so callers reach
    /// these methods through the listed interfaces. The double-null-terminated string names the
    /// event source interface. Because PreserveSig is not set, a failing HRESULT from any call
    /// below is thrown as an exception rather than returned.
    /// </summary>
    [ComImport, Guid("276D46AD-0CF7-4CA8-BD80-C35196C367AB"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("NordeRio._IVarExEvents\0\0")]
    public class TIVarExClass : IVarEx, TIVarEx, _IVarExEvents_Event, IVarEx2
    {
        /// <summary>
        /// The name is passed by reference as a BSTR pointer, so the native side can hand back a
        /// different string in its place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)]
        public virtual extern void IsVarNameValid(ti_data_types DataType, [MarshalAs(UnmanagedType.BStr)] ref string psVarName);
        /// <summary>
        /// The names and values come back as two VARIANTs, with their element count in plElements.
        /// Unlike most members here, this one carries no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFieldsFromFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName, [MarshalAs(UnmanagedType.Struct)] out object pFieldNames, [MarshalAs(UnmanagedType.Struct)] out object pFieldValues, out int plElements);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void AdviseStream(ti_stream_types StreamType, [MarshalAs(UnmanagedType.BStr)] string sStreamValue);
        /// <summary>
        /// Both VARIANTs go in by reference and plElements is in and out, so the count the native
        /// side leaves there may differ from the one passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFieldsInFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName, [In, MarshalAs(UnmanagedType.Struct)] ref object pFieldNames, [In, MarshalAs(UnmanagedType.Struct)] ref object pFieldValues, [In, Out] ref int plElements);
        /// <summary>
        /// Maps a device type to a class identifier, returned as a Guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
        public virtual extern Guid GetLinkCLSIDFromDeviceType(TIDEVICETYPE DeviceType);
        /// <summary>
        /// The destination is any object implementing TIVarEx, passed as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        public virtual extern void Copy([MarshalAs(UnmanagedType.Interface)] TIVarEx pDestTIVarEx);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)]
        public virtual extern ti_data_types GetDataTypeFromString([MarshalAs(UnmanagedType.BStr)] string sDataType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDataTypeExtension(ti_data_types DataType, TIDEVICETYPE DeviceType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)]
        public virtual extern TIDEVICETYPE GetDeviceTypeFromString([MarshalAs(UnmanagedType.BStr)] string sDeviceType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetStringFromDeviceType(TIDEVICETYPE DeviceType);
        /// <summary>
        /// Takes a sequential COM stream interface rather than a file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void SetStream([MarshalAs(UnmanagedType.Interface), In] ISeqStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void SendKey([MarshalAs(UnmanagedType.BStr)] string sKeyStrokes);
        /// <summary>
        /// One call returns the name, the free memory figure, a directory VARIANT and its element
        /// count; psTag is the only parameter that is also passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void GetStatus([MarshalAs(UnmanagedType.BStr)] out string psCalcName, out int plFreeMem, [MarshalAs(UnmanagedType.Struct)] out object pDirectory, out int plElements, [MarshalAs(UnmanagedType.BStr)] ref string psTag);
        /// <summary>
        /// The optional values are compiled into C# call sites, so omitting everything sends an
        /// empty name, TI_Null and 0 for the progress flag. Flags are ints, not bools.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern void LoadFromDevice([In, MarshalAs(UnmanagedType.BStr)] string sVarName = "", [In] ti_data_types DataType = ti_data_types.TI_Null, [In] int bShowProgress = 0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern void SendToDevice([In, MarshalAs(UnmanagedType.BStr)] string sVarName = "", [In] int bShowProgress = 0);
        /// <summary>
        /// bLockFile defaults to 1 here, unlike the 0 default of bShowProgress on the device calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName = "", [In] int bLockFile = 1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName = "", [In] int bAppendExt = 1, [In] int bLockFile = 1);
        /// <summary>
        /// LockVar and UnlockVar, like LockFile and UnlockFile below, take no arguments and return
        /// nothing, so their effect shows only through later calls on the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        public virtual extern void LockVar();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern void UnlockVar();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern void LockFile();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        public virtual extern void UnlockFile();
        /// <summary>
        /// Same purpose as AdviseStream, but the stream type is a string rather than a
        /// ti_stream_types value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        public virtual extern void AdviseStream2([MarshalAs(UnmanagedType.BStr)] string sStreamType, [MarshalAs(UnmanagedType.BStr)] string sStreamValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        public virtual extern void SetDeviceTypeFromString([MarshalAs(UnmanagedType.BStr)] string sDevType);
        /// <summary>
        /// Reads the name, device type and data type from a file by name alone, without loading it
        /// into this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
        public virtual extern void GetInfoInsideFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName, [MarshalAs(UnmanagedType.BStr)] out string psVarName, out TIDEVICETYPE pDeviceType, out ti_data_types pDataType);
        /// <summary>
        /// Unlike IsVarNameValid, this also takes a device type, and it too can replace the name
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        public virtual extern void ValidateVarName(ti_data_types DataType, TIDEVICETYPE DeviceType, [MarshalAs(UnmanagedType.BStr)] ref string psVarName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetStringFromDataType(ti_data_types DataType);
    }

    /// <summary>
    /// Declared roughly alphabetically, not by value: each integer from 0 through 0x43 appears
    /// exactly once, in mixed decimal and hex.
    /// </summary>
    public enum ti_data_types
    {
        TI_AppVariable = 2,
        TI_AssemblyProgram = 3,
        TI_BackupImage = 4,
        TI_BaseCode = 5,
        TI_CBLFlashApp = 0x2c,
        TI_ClockData = 0x3a,
        TI_CategoricalList = 0x39,
        TI_ComplexConstant = 0x3d,
        TI_ComplexList = 6,
        TI_ComplexMatrix = 7,
        TI_ComplexNum = 8,
        TI_ComplexVector = 9,
        TI_Constant = 0x35,
        TI_DataObject = 10,
        TI_Datatype = 40,
        TI_DiffEqGdb = 11,
        TI_DiffEqRange = 12,
        TI_DMDatTbl = 50,
        TI_DMFlash = 0x34,
        TI_DirInfo = 0x3f,
        TI_DMProgram = 0x2b,
        TI_DMSetup = 0x33,
        TI_DMStrTbl = 0x31,
        TI_DMSupPgm = 0x2f,
        TI_DMSupApp = 0x30,
        TI_Equation = 13,
        TI_Expression = 14,
        TI_ExpressionList = 15,
        TI_ExpressionMatrix = 0x10,
        TI_FlashApp = 0x11,
        TI_FlashCertificate = 0x27,
        TI_Folder = 0x2a,
        TI_Fraction = 0x36,
        TI_Function = 0x12,
        TI_Generic = 0x40,
        TI_Gdb = 0x13,
        TI_GeometryFigure = 20,
        TI_GeometryMacro = 0x15,
        TI_Group = 0x16,
        TI_IDList = 0x38,
        /// <summary>
        /// The highest value in the enum, so a loop running below TI_Last visits every other
        /// member.
        /// </summary>
        TI_Last = 0x43,
        TI_List = 0x2e,
        TI_NativeFunction = 0x17,
        TI_NewEquation = 0x3e,
        /// <summary>
        /// Zero, the enum's default value, and the data type LoadFromDevice sends when the caller
        /// gives none.
        /// </summary>
        TI_Null = 0,
        TI_ParametricGdb = 0x18,
        TI_ParametricRange = 0x19,
        TI_Picture = 0x1a,
        TI_ProtProgram = 0x3b,
        TI_PolarGdb = 0x1c,
        TI_PolarRange = 0x1d,
        TI_Program = 0x1b,
        TI_RealConstant = 60,
        TI_RealList = 30,
        TI_RealMatrix = 0x1f,
        TI_RealNum = 0x20,
        TI_RealVector = 0x21,
        TI_Sample = 0x2d,
        TI_ScreenShot = 0x29,
        TI_String = 0x22,
        TI_TableSetup = 0x23,
        /// <summary>
        /// Declared out of order; its value is 1, next to TI_Null.
        /// </summary>
        TI_All = 1,
        TI_Unknown = 0x42,
        TI_Undefined = 0x41,
        TI_UnitFraction = 0x37,
        TI_UserZoomWin = 0x25,
        TI_TextObject = 0x24,
        TI_WindowRange = 0x26,
    }

    /// <summary>
    /// Values run from 0 through 7 without gaps, and AdviseStream takes them directly.
    /// </summary>
    public enum ti_stream_types
    {
        TI_NullStream = 0,
        TI_SerialGray = 1,
        TI_SerialBlack = 2,
        TI_ClassNet = 3,
        TI_IP = 4,
        TI_USB = 5,
        TI_USBDirect = 6,
        /// <summary>
        /// Highest value; a loop running below it visits each stream type once.
        /// </summary>
        TI_LastStream = 7,
    }
}
