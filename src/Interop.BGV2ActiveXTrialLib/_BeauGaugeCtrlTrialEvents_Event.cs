/*
 * Managed event view of the gauge's COM source interface, where ComEventInterface names the
 * provider class that connects each handler to the gauge.
 */
using System.Runtime.InteropServices;

namespace BGV2ActiveXTrialLib
{
    [ComVisible(false)]
    [ComEventInterface(typeof(_BeauGaugeCtrlTrialEvents), typeof(_BeauGaugeCtrlTrialEvents_EventProvider))]
    public interface _BeauGaugeCtrlTrialEvents_Event
    {
        event _BeauGaugeCtrlTrialEvents_ValueChangedEventHandler ValueChanged;

        event _BeauGaugeCtrlTrialEvents_RightClickedEventHandler RightClicked;
    }
}
