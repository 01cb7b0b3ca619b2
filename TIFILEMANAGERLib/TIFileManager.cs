namespace TIFILEMANAGERLib {
    
    
    /// <summary>
    /// The coclass interface: `new TIFileManager()` creates a TIFileManagerClass. It takes the GUID
    /// of its default interface, ITIFileManager.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("15B183AF-103D-4FA5-B6A3-0517F79D862A")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(TIFileManagerClass))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface TIFileManager : ITIFileManager, _ITIFileManagerEvents_Event {
    }
    
    /// <summary>
    /// The event dispinterface; the server declares no events on it.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E2C99D8F-FA5C-4561-8B55-3B6E38A2AB5C")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _ITIFileManagerEvents {
    }
    
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_ITIFileManagerEvents), typeof(_ITIFileManagerEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _ITIFileManagerEvents_Event {
    }
    
    internal sealed partial class _ITIFileManagerEvents_EventProvider {
        
        /// <summary>
        /// Called by Dispose: releases the connection point if Init ever found one.
        /// </summary>
        public void Finalize() {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint != null)) {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
