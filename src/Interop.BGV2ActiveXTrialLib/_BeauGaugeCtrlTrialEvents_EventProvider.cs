/*
 * Connects .NET delegates to the control's event connection point. Each handler that is added gets
 * its own sink helper, advised on a connection point looked up lazily from the container, and kept
 * in a list along with its cookie. Removing a handler unadvises the first sink whose delegate
 * equals it, and after the last sink is gone it releases the connection point and drops the list.
 * Dispose unadvises every remaining sink. All add, remove and teardown work locks on the instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace BGV2ActiveXTrialLib
{
    internal sealed class _BeauGaugeCtrlTrialEvents_EventProvider :_BeauGaugeCtrlTrialEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; it is not released by this class.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds sinks for both events together. It is null before the first add and after
        /// teardown, in step with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point by the GUID of the events interface, which the sink
        /// helpers implement. It runs whenever m_ConnectionPoint is null, so an add after a full
        /// teardown performs the lookup again.
        /// </summary>
        private void Init()
        {
            Guid eventsGuid = typeof(_BeauGaugeCtrlTrialEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid,out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_ValueChanged(_BeauGaugeCtrlTrialEvents_ValueChangedEventHandler Handler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint) Init();
                _BeauGaugeCtrlTrialEvents_SinkHelper sinkHelper = new _BeauGaugeCtrlTrialEvents_SinkHelper();
                // Advise writes the cookie straight into the sink, for later use by Unadvise. If
                // Advise throws, the sink is never stored. An event that arrives before the next
                // line runs finds a null delegate and is skipped.
                m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
                sinkHelper.m_ValueChangedDelegate = Handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_ValueChanged(_BeauGaugeCtrlTrialEvents_ValueChangedEventHandler Handler)
        {
            lock(this)
            {
                // Removing a handler before any add, or after teardown, does nothing.
                if(null == m_aEventSinkHelpers) return;
                int helperCount = m_aEventSinkHelpers.Count;

                for(int i =0; i < helperCount; i++)
                {
                    _BeauGaugeCtrlTrialEvents_SinkHelper sinkHelper;
                    sinkHelper =(_BeauGaugeCtrlTrialEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Delegate Equals compares target and method, so a fresh delegate to the same
                    // method on the same object matches. Only the first match is removed, so
                    // duplicates need one removal each. The null test skips sinks that belong to
                    // the other event.
                    if(((null != sinkHelper.m_ValueChangedDelegate) && (sinkHelper.m_ValueChangedDelegate.Equals(Handler))))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            
                            // helperCount is the count before removal, and it covers both events.
                            // With 2 sinks, 1 remains, so the connection is kept. With 1 sink,
                            // none remain, so the connection point is released.
                            if(1< helperCount) break;

                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint =null;
                            m_aEventSinkHelpers =null;
                            break;
                        }
                }
            }
        }

        public void add_RightClicked(_BeauGaugeCtrlTrialEvents_RightClickedEventHandler Handler)
        {
            lock(this)
            {
                // Mirrors the ValueChanged add: one new sink per handler, advised before its
                // delegate is set.
                if(null == m_ConnectionPoint) Init();
                _BeauGaugeCtrlTrialEvents_SinkHelper sinkHelper = new _BeauGaugeCtrlTrialEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
                sinkHelper.m_RightClickedDelegate = Handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_RightClicked(_BeauGaugeCtrlTrialEvents_RightClickedEventHandler Handler)
        {
            lock(this)
            {
                if(null == m_aEventSinkHelpers) return;
                int helperCount = m_aEventSinkHelpers.Count;

                for(int i =0; i < helperCount; i++)
                {
                    _BeauGaugeCtrlTrialEvents_SinkHelper sinkHelper;
                    sinkHelper =(_BeauGaugeCtrlTrialEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // As in the ValueChanged removal, only the first sink holding an equal
                    // delegate is removed.
                    if(((null != sinkHelper.m_RightClickedDelegate) && (sinkHelper.m_RightClickedDelegate.Equals(Handler))))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            
                            if(1< helperCount) break;

                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint =null;
                            m_aEventSinkHelpers =null;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Casting the object to IConnectionPointContainer fails with an InvalidCastException if it
        /// lacks that interface. No connection point is looked up until the first add.
        /// </summary>
        public _BeauGaugeCtrlTrialEvents_EventProvider(Object ConnectionPointContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)ConnectionPointContainer;
        }

        /// <summary>
        /// Runs the teardown directly, then suppresses finalization so it is not repeated.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink of either event and releases the connection point. A second call
        /// returns at once, because m_ConnectionPoint is then null.
        /// </summary>
        public void Finalize()
        {
            lock(this)
            {
                if(null == m_ConnectionPoint) return;
                foreach(_BeauGaugeCtrlTrialEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint =null;
                m_aEventSinkHelpers =null;
            }
        }

        /// <summary>
        /// These explicit implementations route the interface's add and remove to the public
        /// accessor methods above.
        /// </summary>
        event _BeauGaugeCtrlTrialEvents_ValueChangedEventHandler _BeauGaugeCtrlTrialEvents_Event.ValueChanged
        {
            add { add_ValueChanged(value); }
            remove { remove_ValueChanged(value); }
        }

        event _BeauGaugeCtrlTrialEvents_RightClickedEventHandler _BeauGaugeCtrlTrialEvents_Event.RightClicked
        {
            add { add_RightClicked(value); }
            remove { remove_RightClicked(value); }
        }
    
    }
}
