/*
 * Declares the outgoing dispatch interface the control raises events through, with ValueChanged at
 * id 1 and RightClicked at id 2, plus the delegate types that .NET handlers use. Each delegate's
 * signature mirrors its interface method parameter for parameter.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;


#pragma warning disable 1591

namespace BGV2ActiveXTrialLib {
    
    /// <summary>
    /// Marked ComVisible(false), so the delegates are not exported to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _BeauGaugeCtrlTrialEvents_ValueChangedEventHandler([MarshalAs(UnmanagedType.BStr)] string sName, double fValue);
    
    [ComVisible(false)]
    public delegate void _BeauGaugeCtrlTrialEvents_RightClickedEventHandler(int nX, int nY);
    
    [ComImport]
    [Guid("1F6BC7D1-80A6-44E8-B596-3BA44D52CD10")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _BeauGaugeCtrlTrialEvents {
        
        [DispId(1)]
        void ValueChanged([MarshalAs(UnmanagedType.BStr)] string sName, double fValue);
        
        [DispId(2)]
        void RightClicked(int nX, int nY);
    }
}
