/*
 * A COM sink object advised on the control's connection point. When the control calls ValueChanged
 * or RightClicked on it, it forwards to the delegate stored by the event provider, and ignores the
 * call if none is set. Each instance holds one handler for one event, plus its cookie.
 */
using System.Runtime.InteropServices;

namespace BGV2ActiveXTrialLib
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _BeauGaugeCtrlTrialEvents_SinkHelper : _BeauGaugeCtrlTrialEvents
    {
        public _BeauGaugeCtrlTrialEvents_ValueChangedEventHandler m_ValueChangedDelegate;
        public _BeauGaugeCtrlTrialEvents_RightClickedEventHandler m_RightClickedDelegate;
        /// <summary>
        /// Filled in by Advise, and needed to Unadvise this sink.
        /// </summary>
        public int m_dwCookie;

        public void ValueChanged(string sName, double fValue)
        {
            if (m_ValueChangedDelegate != null) m_ValueChangedDelegate(sName, fValue);
        }

        public void RightClicked(int nX, int nY)
        {
            if (m_RightClickedDelegate != null) m_RightClickedDelegate(nX, nY);
        }

        internal _BeauGaugeCtrlTrialEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ValueChangedDelegate = null;
            m_RightClickedDelegate = null;
        }
    }
}
