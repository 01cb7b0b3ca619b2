/*
 * Lays out a handle as an int context followed by a union in which hInproc and hRemote share
 * offset zero.
 */
namespace ObteVan
{
	using System.Runtime.InteropServices;
	
	
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct _RemotableHandle
	{
		public int fContext;
		public __MIDL_IWinTypes_0009 u;
	}

	[StructLayout(LayoutKind.Explicit, Pack=4)]
	public struct __MIDL_IWinTypes_0009
	{
		
		[FieldOffset(0)]
		public int hInproc;
		
		[FieldOffset(0)]
		public int hRemote;
	}
}
