namespace ObteVan
{
	using System.Runtime.InteropServices;


	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IFileDlg_SinkHelper : _IFileDlg
	{
		/// <summary>
		/// Public so the event plumbing can attach the handler and keep the connection cookie
		/// needed to unadvise later.
		/// </summary>
		public _IFileDlg_OnFileOkEventHandler m_OnFileOkDelegate;
		public int m_dwCookie;

		internal _IFileDlg_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnFileOkDelegate = null;
		}

		public void OnFileOk(out int A_1, ref string A_2, out string A_3)
		{
			if (m_OnFileOkDelegate != null)
			{
				m_OnFileOkDelegate(out A_1, ref A_2, out A_3);
				return;
			}
			// With no handler attached, the out values still have to be set before returning: a
			// zero result and no updated name.
			A_1 = 0;
			A_3 = null;
		}
	}
}
