/*
 * Declares a hidden string enumerator, called through IUnknown vtable slots, which ShowFileDlg
 * hands back in ppFiles.
 */
namespace ObteVan
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;


	[ComImport]
	[Guid("35372049-0BC6-11D2-A033-00C04FB6809F")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IEnumBstr
	{
		/// <summary>
		/// Each call returns one BStr through ppStrings, and pceltFetched is passed by reference
		/// for the count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint celt, [MarshalAs(UnmanagedType.BStr)] out string ppStrings, [In][Out] ref uint pceltFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Skip([In] uint celt);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IEnumBstr Clone();
	}
}
