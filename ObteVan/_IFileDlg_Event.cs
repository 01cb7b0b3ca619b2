namespace ObteVan
{
	using System.Runtime.InteropServices;


	/// <summary>
	/// The event side of the dialog: adding a handler creates _IFileDlg_EventProvider for the
	/// dialog object and advises a sink helper on its _IFileDlg connection point.
	/// </summary>
	[ComEventInterface(typeof(_IFileDlg), typeof(_IFileDlg_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IFileDlg_Event
	{
		event _IFileDlg_OnFileOkEventHandler OnFileOk;
	}


	/// <summary>
	/// The coclass interface: `new TIFileDlg()` creates a TIFileDlgClass. It takes the GUID of its
	/// default interface, IFileDlg.
	/// </summary>
	[ComImport]
	[Guid("E4C92A47-3675-4231-8B68-2A9A48C1CAF4")]
	[CoClass(typeof(TIFileDlgClass))]
	public interface TIFileDlg : IFileDlg, _IFileDlg_Event
	{
	}


	internal sealed partial class _IFileDlg_EventProvider
	{
		event _IFileDlg_OnFileOkEventHandler _IFileDlg_Event.OnFileOk
		{
			add { this.add_OnFileOk(value); }
			remove { this.remove_OnFileOk(value); }
		}

		/// <summary>
		/// Called by Dispose: unadvises every sink helper still listed and releases the connection
		/// point, so the provider is left as if new.
		/// </summary>
		public void Finalize()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint != null)
				{
					foreach (_IFileDlg_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
					{
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(this.m_ConnectionPoint);
					this.m_ConnectionPoint = null;
					this.m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}
}
