/*
 * Connects COM connection-point events to .NET delegates. An event provider wraps an object's
 * IConnectionPointContainer. For each handler added to one of its eight events, it finds the
 * connection point on first use, creates a new sink helper, registers that helper with Advise, and
 * keeps the returned cookie with the handler in one list shared by all events. The COM source then
 * calls the helper's interface methods, and each method forwards to its single delegate when that
 * delegate is set. Removing a handler finds the helper holding an equal delegate, unadvises it by
 * cookie, and releases the connection point when the list's last helper goes.
 */
namespace DorreTro
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The control calls this sink through IIxraNia_ADEvents. ClassInterfaceType.None keeps the
    /// class from exposing a class interface of its own, and FHidden keeps it out of type-library
    /// browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IIxraNia_ADEvents_SinkHelper : IIxraNia_ADEvents {
        
        // Methods
        internal IIxraNia_ADEvents_SinkHelper()
        {
            // Every delegate starts null and only one is ever assigned per helper by the provider,
            // so each On* method stays a no-op until then; the cookie stays 0 until Advise returns
            // a real one.
            m_dwCookie = 0;
            m_OnActivateDelegate = null;
            m_OnClickDelegate = null;
            m_OnCreateDelegate = null;
            m_OnDblClickDelegate = null;
            m_OnDestroyDelegate = null;
            m_OnDeactivateDelegate = null;
            m_OnKeyPressDelegate = null;
            m_OnPaintDelegate = null;
        }

        /// <summary>
        /// The COM source calls every advised sink for every event, so a helper made for OnClick
        /// also receives OnActivate; the null check makes such calls do nothing.
        /// </summary>
        public void OnActivate()
        {
            if (m_OnActivateDelegate != null)
                m_OnActivateDelegate();
        }

        public void OnClick()
        {
            if (m_OnClickDelegate != null)
                m_OnClickDelegate();
        }

        public void OnCreate()
        {
            if (m_OnCreateDelegate != null)
                m_OnCreateDelegate();
        }

        public void OnDblClick()
        {
            if (m_OnDblClickDelegate != null)
                m_OnDblClickDelegate();
        }

        public void OnDeactivate()
        {
            if (m_OnDeactivateDelegate != null)
                m_OnDeactivateDelegate();
        }

        public void OnDestroy()
        {
            if (m_OnDestroyDelegate != null)
                m_OnDestroyDelegate();
        }

        /// <summary>
        /// Cancel is passed by reference through to the delegate, so any value the handler writes
        /// to it goes back to the COM caller; with no delegate set, Cancel is returned unchanged.
        /// </summary>
        public void OnKeyPress(ref short Cancel)
        {
            if (m_OnKeyPressDelegate != null)
                m_OnKeyPressDelegate(ref Cancel);
        }

        public void OnPaint()
        {
            if (m_OnPaintDelegate != null)
                m_OnPaintDelegate();
        }
        
        // Fields
        public IIxraNia_ADEvents_OnActivateEventHandler m_OnActivateDelegate;
        public IIxraNia_ADEvents_OnClickEventHandler m_OnClickDelegate;
        public IIxraNia_ADEvents_OnCreateEventHandler m_OnCreateDelegate;
        public IIxraNia_ADEvents_OnDblClickEventHandler m_OnDblClickDelegate;
        public IIxraNia_ADEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
        public IIxraNia_ADEvents_OnDestroyEventHandler m_OnDestroyDelegate;
        public IIxraNia_ADEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
        public IIxraNia_ADEvents_OnPaintEventHandler m_OnPaintDelegate;
        /// <summary>
        /// Filled in by the provider from Advise, then handed back to Unadvise on removal; a cookie
        /// identifies this one advised connection, so each helper must keep its own.
        /// </summary>
        public int m_dwCookie;
    }

    internal sealed partial class IIxraNia_ADEvents_EventProvider : IIxraNia_ADEvents_Event, IDisposable {
        /// <summary>
        /// Runs on the first add, and again on any add after the last helper was removed, because
        /// the full release nulls both the connection point and the list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // Guid(byte[]) requires exactly 16 bytes and throws ArgumentException otherwise; the
            // resulting IID selects which outgoing interface the container is asked for.
            byte[] iidBytes = new byte[] { 171, 28, 73, 131, 73, 35, 7, 65, 133, 191, 76, 66, 160, 106, 14, 137 };
            Guid iid = new Guid(iidBytes);
            // FindConnectionPoint reports failure through its HRESULT, which the interop layer
            // raises as an exception. In that case the list below is never created and the add
            // that called Init does not complete.
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // A new, empty list each time, shared by helpers of all eight events; its count
            // decides when the connection point is released.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Every event here follows the same pattern: each add creates its own sink and Advise
        /// connection, even for a handler already added. Removal undoes exactly one such
        /// connection.
        /// </summary>
        public event IIxraNia_ADEvents_OnActivateEventHandler OnActivate
        {
            add
            {
                // Locking the provider makes the lazy Init, the Advise call and the list update
                // one step, so two concurrent adds cannot both run Init or interleave list
                // changes.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    // One helper per subscription rather than one shared sink, so each handler
                    // gets its own cookie and can be unadvised independently of the others.
                    IIxraNia_ADEvents_SinkHelper helper = new IIxraNia_ADEvents_SinkHelper();
                    int cookie = 0;
                    // The helper is advised before its delegate is assigned. An event arriving in
                    // that short window reaches a helper whose delegate is still null and is
                    // dropped. If Advise throws, the helper never enters the list.
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_OnActivateDelegate = value;
                    // Example: adding handlers h1 and h2 to OnActivate gives the list two helpers,
                    // each with its own cookie from Advise, and the source then calls both sinks
                    // for every event.
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    // A null list means either no handler was ever added or the last one was
                    // removed and everything released; removal is then a silent no-op.
                    if (m_aEventSinkHelpers == null)
                        return;
                    // The count is taken before RemoveAt and is not re-read, so the check below
                    // sees the size the list had before this removal.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IIxraNia_ADEvents_SinkHelper helper = (IIxraNia_ADEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate equality compares target and method, so a handler added as a
                        // new delegate instance still matches. Helpers for other events hold null
                        // here and are skipped.
                        if (helper.m_OnActivateDelegate != null && helper.m_OnActivateDelegate.Equals(value))
                        {
                            // The helper leaves the list before Unadvise runs, so if Unadvise
                            // throws, the list no longer tracks that connection.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Because the list is shared, this fires only when the removed helper
                            // was the last of any event kind. Example: with count 1, removing h1
                            // releases the connection point, and the next add calls Init again.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first matching helper is removed. A handler added twice
                            // keeps one connection, and the source keeps calling it, until it is
                            // removed a second time.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same add/remove pattern as OnActivate; the helper's only non-null delegate is
        /// m_OnClickDelegate, so removal matches on that field alone.
        /// </summary>
        public event IIxraNia_ADEvents_OnClickEventHandler OnClick
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    IIxraNia_ADEvents_SinkHelper helper = new IIxraNia_ADEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_OnClickDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IIxraNia_ADEvents_SinkHelper helper = (IIxraNia_ADEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnClickDelegate != null && helper.m_OnClickDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, keyed on m_OnCreateDelegate; its helpers share the one list, so they count
        /// toward the final release like every other event's.
        /// </summary>
        public event IIxraNia_ADEvents_OnCreateEventHandler OnCreate
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    IIxraNia_ADEvents_SinkHelper helper = new IIxraNia_ADEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_OnCreateDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IIxraNia_ADEvents_SinkHelper helper = (IIxraNia_ADEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnCreateDelegate != null && helper.m_OnCreateDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, keyed on m_OnDblClickDelegate for both the assignment on add and the
        /// equality match on remove.
        /// </summary>
        public event IIxraNia_ADEvents_OnDblClickEventHandler OnDblClick
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    IIxraNia_ADEvents_SinkHelper helper = new IIxraNia_ADEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_OnDblClickDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IIxraNia_ADEvents_SinkHelper helper = (IIxraNia_ADEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnDblClickDelegate != null && helper.m_OnDblClickDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, keyed on m_OnDeactivateDelegate; adding here also triggers Init when no
        /// connection point is held yet.
        /// </summary>
        public event IIxraNia_ADEvents_OnDeactivateEventHandler OnDeactivate
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    IIxraNia_ADEvents_SinkHelper helper = new IIxraNia_ADEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_OnDeactivateDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IIxraNia_ADEvents_SinkHelper helper = (IIxraNia_ADEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnDeactivateDelegate != null && helper.m_OnDeactivateDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, keyed on m_OnDestroyDelegate; removing the last helper of any kind
        /// releases the shared connection point.
        /// </summary>
        public event IIxraNia_ADEvents_OnDestroyEventHandler OnDestroy
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    IIxraNia_ADEvents_SinkHelper helper = new IIxraNia_ADEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_OnDestroyDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IIxraNia_ADEvents_SinkHelper helper = (IIxraNia_ADEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnDestroyDelegate != null && helper.m_OnDestroyDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern with the by-reference Cancel argument. Every advised OnKeyPress helper
        /// receives the call, so each handler may see a Cancel value already written by another.
        /// </summary>
        public event IIxraNia_ADEvents_OnKeyPressEventHandler OnKeyPress
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    IIxraNia_ADEvents_SinkHelper helper = new IIxraNia_ADEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_OnKeyPressDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IIxraNia_ADEvents_SinkHelper helper = (IIxraNia_ADEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnKeyPressDelegate != null && helper.m_OnKeyPressDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, keyed on m_OnPaintDelegate, and the last event handled this way.
        /// </summary>
        public event IIxraNia_ADEvents_OnPaintEventHandler OnPaint
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    IIxraNia_ADEvents_SinkHelper helper = new IIxraNia_ADEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_OnPaintDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IIxraNia_ADEvents_SinkHelper helper = (IIxraNia_ADEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnPaintDelegate != null && helper.m_OnPaintDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer. No connection point is looked up until the first handler is
        /// added.
        /// </summary>
        public IIxraNia_ADEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Finalization is suppressed only after ReleaseConnection returns; if that call throws,
        /// this line is not reached.
        /// </summary>
        public void Dispose()
        {
            ReleaseConnection();
            GC.SuppressFinalize(this);
        }

        // Fields
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null both before the first add and after a full release; the add accessors use this null
        /// as the signal to run Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Held for the provider's lifetime and not released by the event removal path, so Init can
        /// look the connection point up again after a full release.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
    }

    /// <summary>
    /// This is the same sink pattern as IIxraNia_ADEvents_SinkHelper, but for the
    /// IActiveFormXEvents interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IActiveFormXEvents_SinkHelper : IActiveFormXEvents {
        
        // Methods
        internal IActiveFormXEvents_SinkHelper()
        {
            // As in the other helper, all delegates start null and only one is assigned per
            // helper, so any unassigned event method does nothing when called.
            m_dwCookie = 0;
            m_OnActivateDelegate = null;
            m_OnClickDelegate = null;
            m_OnCreateDelegate = null;
            m_OnDblClickDelegate = null;
            m_OnDestroyDelegate = null;
            m_OnDeactivateDelegate = null;
            m_OnKeyPressDelegate = null;
            m_OnPaintDelegate = null;
        }

        /// <summary>
        /// The null check makes events this helper was not made for into no-ops, as every advised
        /// sink receives every event.
        /// </summary>
        public void OnActivate()
        {
            if (m_OnActivateDelegate != null)
                m_OnActivateDelegate();
        }

        public void OnClick()
        {
            if (m_OnClickDelegate != null)
                m_OnClickDelegate();
        }

        public void OnCreate()
        {
            if (m_OnCreateDelegate != null)
                m_OnCreateDelegate();
        }

        public void OnDblClick()
        {
            if (m_OnDblClickDelegate != null)
                m_OnDblClickDelegate();
        }

        public void OnDeactivate()
        {
            if (m_OnDeactivateDelegate != null)
                m_OnDeactivateDelegate();
        }

        public void OnDestroy()
        {
            if (m_OnDestroyDelegate != null)
                m_OnDestroyDelegate();
        }

        /// <summary>
        /// Cancel passes through by reference, so a handler's write to it reaches the caller;
        /// without a delegate the value comes back unchanged.
        /// </summary>
        public void OnKeyPress(ref short Cancel)
        {
            if (m_OnKeyPressDelegate != null)
                m_OnKeyPressDelegate(ref Cancel);
        }

        public void OnPaint()
        {
            if (m_OnPaintDelegate != null)
                m_OnPaintDelegate();
        }
        
        // Fields
        public IActiveFormXEvents_OnActivateEventHandler m_OnActivateDelegate;
        public IActiveFormXEvents_OnClickEventHandler m_OnClickDelegate;
        public IActiveFormXEvents_OnCreateEventHandler m_OnCreateDelegate;
        public IActiveFormXEvents_OnDblClickEventHandler m_OnDblClickDelegate;
        public IActiveFormXEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
        public IActiveFormXEvents_OnDestroyEventHandler m_OnDestroyDelegate;
        public IActiveFormXEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
        public IActiveFormXEvents_OnPaintEventHandler m_OnPaintDelegate;
        /// <summary>
        /// Holds the Advise cookie for this helper's connection, to be passed to Unadvise when its
        /// handler is removed.
        /// </summary>
        public int m_dwCookie;
    }
}
