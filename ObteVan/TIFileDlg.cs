/*
 * Declares a COM file dialog that is driven through late-bound calls and raises an OnFileOk
 * callback. IFileDlg is the dual interface callers use: write-only properties plus ShowFileDlg,
 * which returns its strings as an IEnumBstr. _IFileDlg is the dispatch source interface whose
 * OnFileOk the object calls. TIFileDlgClass binds both, and the delegate mirrors the source method
 * so that .NET handlers can be attached as an event.
 */
namespace ObteVan
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("4DF4CF13-41F7-43F7-A13D-E5D6A8911CA6")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IFileDlg
	{

		/// <summary>
		/// This callback signature differs from IFileDlg.OnFileOk: bResult and strUpdatedFileName
		/// are out rather than ref here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnFileOk(out int bResult, [MarshalAs(UnmanagedType.BStr)] ref string strFileName, [MarshalAs(UnmanagedType.BStr)] out string strUpdatedFileName);
	}


	/// <summary>
	/// Without an InterfaceType attribute this interface defaults to dual, which agrees with FDual.
	/// </summary>
	[ComImport]
	[Guid("E4C92A47-3675-4231-8B68-2A9A48C1CAF4")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IFileDlg
	{
		/// <summary>
		/// Results come back only through out parameters. ppFiles enumerates the returned strings,
		/// and pRslt carries an int result. The parent window travels as a plain int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void ShowFileDlg(int bOpenFileDlg, [MarshalAs(UnmanagedType.BStr)] string strDefExt, [MarshalAs(UnmanagedType.BStr)] string strFileName, uint dwFlags, [MarshalAs(UnmanagedType.BStr)] string strNameFilter, int FilterIndex, [ComAliasName("ObteVan.wireHWND")] int hwndParent, [MarshalAs(UnmanagedType.Interface)] out IEnumBstr ppFiles, out int pRslt);

		[DispId(2)]
		string InitialDirectory
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(3)]
		string Title
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// IndexerName exposes this set-only indexer, keyed by a ProgId string, as SubTypeFilter
		/// instead of the default Item.
		/// </summary>
		[IndexerName("SubTypeFilter")]
		[DispId(4)]
		string this[[In][MarshalAs(UnmanagedType.BStr)] string sProgId]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Like the other properties, this has only a setter, so callers can assign a value but
		/// never read it back.
		/// </summary>
		[DispId(5)]
		int BrowseNseFiles
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			set;
		}

		[DispId(6)]
		int CancelOkEvent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void OnFileOk([In] ref int bResult, [MarshalAs(UnmanagedType.BStr)] ref string strFileName, [MarshalAs(UnmanagedType.BStr)] ref string strUpdatedFileName);
	}

	/// <summary>
	/// The signature matches _IFileDlg.OnFileOk exactly, so a sink can forward its arguments
	/// unchanged. ComVisible(false) keeps the delegate out of COM exports.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IFileDlg_OnFileOkEventHandler(out int bResult, [MarshalAs(UnmanagedType.BStr)] ref string strFileName, [MarshalAs(UnmanagedType.BStr)] out string strUpdatedFileName);


	/// <summary>
	/// The double null ends the null-separated list of source interface names given to
	/// ComSourceInterfaces.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("ObteVan._IFileDlg\0\0")]
	[Guid("137EB833-7E47-40D3-A7A6-33F2C9372AC7")]
	public class TIFileDlgClass : IFileDlg, TIFileDlg, _IFileDlg_Event
	{

		/// <summary>
		/// Extern InternalCall members have no managed body, so the runtime routes each call to the
		/// COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void ShowFileDlg(int bOpenFileDlg, [MarshalAs(UnmanagedType.BStr)] string strDefExt, [MarshalAs(UnmanagedType.BStr)] string strFileName, uint dwFlags, [MarshalAs(UnmanagedType.BStr)] string strNameFilter, int FilterIndex, [ComAliasName("ObteVan.wireHWND")] int hwndParent, [MarshalAs(UnmanagedType.Interface)] out IEnumBstr ppFiles, out int pRslt);

		[DispId(2)]
		public virtual extern string InitialDirectory
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(3)]
		public virtual extern string Title
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[IndexerName("SubTypeFilter")]
		[DispId(4)]
		public virtual extern string this[[In][MarshalAs(UnmanagedType.BStr)] string sProgId]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(5)]
		public virtual extern int BrowseNseFiles
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			set;
		}

		[DispId(6)]
		public virtual extern int CancelOkEvent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			set;
		}

		/// <summary>
		/// Explicit implementation is needed because the public event below already takes the name
		/// OnFileOk.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		extern void IFileDlg.OnFileOk([In] ref int bResult, [MarshalAs(UnmanagedType.BStr)] ref string strFileName, [MarshalAs(UnmanagedType.BStr)] ref string strUpdatedFileName);

		public virtual extern event _IFileDlg_OnFileOkEventHandler OnFileOk;
	}
}
