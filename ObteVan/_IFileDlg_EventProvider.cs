using System;

namespace ObteVan {

    /// <summary>
    /// The event provider for the events of event interface _IFileDlg: one sink helper per handler.
    /// </summary>
    internal sealed partial class _IFileDlg_EventProvider : _IFileDlg_Event, System.IDisposable {
        /// <summary>
        /// Set once by the constructor; Init asks it for the connection point of the _IFileDlg
        /// event interface.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per added handler, each with its own Advise cookie; null until the
        /// first add and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not yet connected; add and remove test or reset it, and both run under a lock
        /// on this instance.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Connects lazily: it looks up the connection point by the GUID of _IFileDlg and starts an
        /// empty sink list, and is called only while m_ConnectionPoint is null.
        /// </summary>
        private void Init() {
            System.Guid eventsGuid = typeof(_IFileDlg).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_OnFileOk(_IFileDlg_OnFileOkEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Each add makes a new sink, so adding the same handler twice advises twice and
                // needs two removes.
                _IFileDlg_SinkHelper sinkHelper = new _IFileDlg_SinkHelper();
                // Advise writes the cookie into the sink's own field, which remove later passes to
                // Unadvise.
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnFileOkDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_OnFileOk(_IFileDlg_OnFileOkEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // A null list, as before any add, gives count 0 and the loop is skipped, so
                // removing an unknown handler does nothing.
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count) {
                    do {
                        _IFileDlg_SinkHelper sinkHelper = ((_IFileDlg_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Only the first sink whose delegate equals handler is removed; break then
                        // ends the search.
                        if (sinkHelper.m_OnFileOkDelegate != null && sinkHelper.m_OnFileOkDelegate.Equals(handler)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is from before the removal, so 1 means the last sink just left;
                            // the connection point is then released and both fields set to null,
                            // so the next add runs Init again.
                            if (count == 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public _IFileDlg_EventProvider(object container) {
            // container must implement UCOMIConnectionPointContainer or this cast throws.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Suppressing finalization afterward keeps the cleanup from running a second time on
        /// collection.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
