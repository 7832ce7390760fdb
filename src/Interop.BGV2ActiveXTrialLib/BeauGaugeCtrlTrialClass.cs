/*
 * A runtime-callable class for the COM control. Because it is marked ComImport with a Guid, `new`
 * creates the COM object with that class id. None of its extern members has a .NET body: the
 * runtime forwards each call to the underlying COM object. The two events are wired through the
 * COM interop layer to the source interface named in ComSourceInterfaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace BGV2ActiveXTrialLib
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM callers reach members
    /// only through the implemented interfaces. The ComSourceInterfaces entry list is
    /// null-separated and ends in a double null.
    /// </summary>
    [ComImport]
    [Guid("E6E4F07D-732F-4E80-9497-BFD7403DEE10")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("BGV2ActiveXTrialLib._BeauGaugeCtrlTrialEvents\0\0")]
    public class BeauGaugeCtrlTrialClass : _BeauGaugeCtrlTrial, BeauGaugeCtrlTrial, _BeauGaugeCtrlTrialEvents_Event
    {
        /// <summary>
        /// Each DispId here must equal the one on the same member of the dispatch interface,
        /// because calls are routed by that id and not by name.
        /// </summary>
        [DispId(-552)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Unlike the methods that follow, this one returns nothing to the caller.
        /// </summary>
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetBackgroundColor(int nR, int nG, int nB);

        /// <summary>
        /// The int comes straight from the control, and this wrapper attaches no meaning to it.
        /// </summary>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCtrlPtr();

        /// <summary>
        /// The sName string here, and the one in the later setters, is marshalled as a BSTR. The
        /// int result is passed back unchecked.
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetValue([MarshalAs(UnmanagedType.BStr)] string sName, double fValue);

        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int AddPlotPoint([MarshalAs(UnmanagedType.BStr)] string sName, double x, double y);

        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ClearPlot();

        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int InitLicense([MarshalAs(UnmanagedType.BStr)] string s1, [MarshalAs(UnmanagedType.BStr)] string s2, [MarshalAs(UnmanagedType.BStr)] string s3, [MarshalAs(UnmanagedType.BStr)] string s4);

        /// <summary>
        /// bShow and bTransparent are declared as int, not bool, so callers pass an integer.
        /// </summary>
        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int EnableAbout(int bShow);

        [DispId(10)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetTransparent(int bTransparent);

        /// <summary>
        /// The time is passed as six separate ints rather than as a DateTime, so callers must split
        /// it themselves.
        /// </summary>
        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetDateTime([MarshalAs(UnmanagedType.BStr)] string sName, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond);

        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetRange([MarshalAs(UnmanagedType.BStr)] string sName, double fStart, double fSpan, int nMajorCount);

        [DispId(13)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetBackgroundImage([MarshalAs(UnmanagedType.BStr)] string sPath, int nType);

        /// <summary>
        /// Takes two groups of four ints, in the order nA1, nR1, nG1, nB1 and then nA2, nR2, nG2,
        /// nB2.
        /// </summary>
        [DispId(14)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetFillColor([MarshalAs(UnmanagedType.BStr)] string sName, int nA1, int nR1, int nG1, int nB1, int nA2, int nR2, int nG2, int nB2);

        /// <summary>
        /// Like the methods, the events have no managed body; adding or removing a handler is
        /// served by the interop layer.
        /// </summary>
        public virtual extern event _BeauGaugeCtrlTrialEvents_ValueChangedEventHandler ValueChanged;

        public virtual extern event _BeauGaugeCtrlTrialEvents_RightClickedEventHandler RightClicked;
    }
}
