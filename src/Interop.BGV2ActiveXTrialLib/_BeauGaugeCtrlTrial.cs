/*
 * Declares the control's dispatch interface, through which every call is made via
 * IDispatch::Invoke. The DispId on each member, not its order or name, decides which of the
 * control's methods runs. String arguments cross as BSTRs, and the int results are handed back as
 * returned.
 */
using System;
using System.Runtime.InteropServices;


#pragma warning disable 1591

namespace BGV2ActiveXTrialLib {
    
    
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("D9381619-E4E3-4163-9431-FA71157A0F10")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _BeauGaugeCtrlTrial {
        
        [DispId(-552)]
        void AboutBox();
        
        /// <summary>
        /// A dispatch id of 3 is not used by any member declared here.
        /// </summary>
        [DispId(2)]
        void SetBackgroundColor(int nR, int nG, int nB);
        
        /// <summary>
        /// This is the only member with no arguments that returns a value.
        /// </summary>
        [DispId(4)]
        int GetCtrlPtr();
        
        [DispId(5)]
        int SetValue([MarshalAs(UnmanagedType.BStr)] string sName, double fValue);
        
        [DispId(6)]
        int AddPlotPoint([MarshalAs(UnmanagedType.BStr)] string sName, double x, double y);
        
        [DispId(7)]
        int ClearPlot();
        
        /// <summary>
        /// The four strings are passed in the order given, each as a separate BSTR.
        /// </summary>
        [DispId(8)]
        int InitLicense([MarshalAs(UnmanagedType.BStr)] string s1, [MarshalAs(UnmanagedType.BStr)] string s2, [MarshalAs(UnmanagedType.BStr)] string s3, [MarshalAs(UnmanagedType.BStr)] string s4);
        
        [DispId(9)]
        int EnableAbout(int bShow);
        
        [DispId(10)]
        int SetTransparent(int bTransparent);
        
        /// <summary>
        /// Year through second travel as six plain ints, so any checking of their ranges happens
        /// inside the control, not here.
        /// </summary>
        [DispId(11)]
        int SetDateTime([MarshalAs(UnmanagedType.BStr)] string sName, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond);
        
        [DispId(12)]
        int SetRange([MarshalAs(UnmanagedType.BStr)] string sName, double fStart, double fSpan, int nMajorCount);
        
        [DispId(13)]
        int SetBackgroundImage([MarshalAs(UnmanagedType.BStr)] string sPath, int nType);
        
        /// <summary>
        /// Each call carries nine values: sName followed by two groups of four ints.
        /// </summary>
        [DispId(14)]
        int SetFillColor([MarshalAs(UnmanagedType.BStr)] string sName, int nA1, int nR1, int nG1, int nB1, int nA2, int nR2, int nG2, int nB2);
    }
}
