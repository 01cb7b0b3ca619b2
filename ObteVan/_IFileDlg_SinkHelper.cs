/*
 * Receives _IFileDlg.OnFileOk callbacks and forwards them to a stored delegate, if one is set.
 */
namespace ObteVan
{
	using System.Runtime.InteropServices;


	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IFileDlg_SinkHelper : _IFileDlg
	{
		public _IFileDlg_OnFileOkEventHandler m_OnFileOkDelegate;
		public int m_dwCookie;

		internal _IFileDlg_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnFileOkDelegate = null;
		}

		public void OnFileOk(out int bResult, ref string strFileName, out string strUpdatedFileName)
		{
			if (m_OnFileOkDelegate != null)
			{
				m_OnFileOkDelegate(out bResult, ref strFileName, out strUpdatedFileName);
				return;
			}
			// With no delegate, the out parameters must still be assigned, so the result becomes
			// zero.
			bResult = 0;
			strUpdatedFileName = null;
		}
	}
}
