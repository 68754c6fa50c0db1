/*
 * Connects .NET event subscriptions to a COM object's connection point, so that callbacks the
 * object raises reach managed delegates. The constructor only stores the container. The connection
 * point is looked up lazily by Init on the first add_ call. Each add_ advises a new sink helper,
 * keeps its cookie and records the helper in one shared list. The matching remove_ finds the first
 * helper whose field for that event equals the given delegate and unadvises it. Once the last
 * helper is gone it releases the connection point, so the next add_ starts over. Every add_ and
 * remove_ locks on the instance, so they run one at a time against each other.
 */
namespace lorrovik
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _IZKEUEMEvents_EventProvider : _IZKEUEMEvents_Event, IDisposable
    {
        #region [Private Member Variables]
        /// <summary>
        /// Source object cast to the COM container interface. It is set once in the constructor and
        /// used only by Init to find the connection point, so it must be non-null before any add_
        /// call.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one entry per Advise call, each a sink helper with its cookie and the single
        /// delegate assigned by its add_ method. It is null until the first add_, and it is set
        /// back to null together with m_ConnectionPoint when the last entry is removed. The remove_
        /// methods return early while it is null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface, shared by every sink. The add_ methods test it
        /// for null to decide whether Init must run. For that reason it and m_aEventSinkHelpers are
        /// set together in Init and cleared together in a remove_ method, both under the lock.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        #endregion

        #region [Private Methods]
        /// <summary>
        /// Called only from an add_ method, under the lock, when no connection point is held. It
        /// looks up the event connection point and starts an empty helper list. Running it again
        /// after a full release gives a fresh connection point and a fresh list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // Interface identifier passed to FindConnectionPoint. The container returns the
            // connection point for the outgoing interface with this ID. It is a local because the
            // call takes it by ref.
            Guid _IZKEUEMEventsGuid = new Guid("CE83B580-5D32-4C65-B44E-BEDC750CDFA8");
            // Through the ComTypes interface a failing HRESULT surfaces as an exception. In that
            // case neither field below is assigned, m_ConnectionPoint stays null, and the next
            // add_ retries Init.
            m_ConnectionPointContainer.FindConnectionPoint(ref _IZKEUEMEventsGuid, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            // A new list is made each time, so helpers advised on a connection point that was
            // already released are never mixed with helpers advised on the new one.
            m_aEventSinkHelpers = new ArrayList();
        }
        #endregion
        #region _IZKEUEMEvents_Event Members

        /// <summary>
        /// Subscribes a transaction handler by advising a dedicated sink helper. Adding the same
        /// handler twice creates two sinks and two cookies, so the handler runs twice per callback
        /// and needs two removes.
        /// </summary>
        public void add_OnAttTransaction(_IZKEUEMEvents_OnAttTransactionEventHandler handler)
        {
            // Locking on the instance puts this in line with every other add_ and remove_ here, so
            // the lazy Init and the list updates never interleave.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // Taken for the first subscription after construction, or after the last
                    // removal. Afterwards both m_ConnectionPoint and m_aEventSinkHelpers are
                    // non-null.
                    Init();
                }
                // A fresh helper per subscription means its cookie stands for this one handler, so
                // Unadvise can later drop it alone.
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                // Advise hands the sink to the COM source and returns the cookie through the out
                // parameter. If Advise throws, nothing is added to the list, but the connection
                // point obtained by Init stays held.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // Stored on the helper because remove_OnAttTransaction needs it for Unadvise.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnAttTransactionDelegate = handler;
                // Recording the helper is what lets the remove_ methods find it. A sink that was
                // advised but never listed could not be unadvised by this class.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Undoes one add_OnAttTransaction for a matching delegate. Delegate Equals compares target
        /// and method, and the invocation list for combined delegates, so a new delegate instance
        /// over the same method and target also matches. A handler that was never added, or a null
        /// handler, leaves everything unchanged.
        /// </summary>
        public void remove_OnAttTransaction(_IZKEUEMEvents_OnAttTransactionEventHandler handler)
        {
            lock (this)
            {
                // Null means no subscription of any event is active, either because none was added
                // or because the last one was removed, so there is nothing to unadvise.
                if (m_aEventSinkHelpers == null) return;
                // Captured before the loop. This is safe because the loop breaks right after its
                // only RemoveAt, so the shrunken list is never indexed again.
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Only this event's field is tested. Helpers from the other add_ methods get a
                    // different field set, so they are passed over here. A helper added with a
                    // null handler is never matched.
                    if (sinkHelper.m_OnAttTransactionDelegate != null && sinkHelper.m_OnAttTransactionDelegate.Equals(handler))
                    {
                        // Example: with three helpers where index 1 matches, RemoveAt(1) leaves
                        // two and Unadvise drops that sink's cookie. Since count is 3 the
                        // connection point is kept, and the loop stops. The helper leaves the list
                        // before Unadvise runs, so it stays off the list even if Unadvise throws.
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // count is the size before removal, so 1 means the list is now empty.
                        // Example: one helper at index 0 matches and is removed and unadvised. The
                        // connection point is then released and both fields are reset.
                        if (count == 1)
                        {
                            // Releases this runtime wrapper's reference on the connection point.
                            // Clearing both fields afterwards makes the next add_ call Init again
                            // and makes any later remove_ return early.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Only the first match is removed, so one remove_ call cancels one add_
                        // even when the same handler was added several times.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_OnAttTransaction, but only m_OnKeyPressDelegate is
        /// assigned on the new helper. As a result only remove_OnKeyPress can find it again.
        /// </summary>
        public void add_OnKeyPress(_IZKEUEMEvents_OnKeyPressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // Each add_ method advises its own helper on the one shared connection point.
                // After one key press and one transaction subscription, the list therefore holds
                // two helpers with two cookies.
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnKeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one key press subscription. The list is shared by all events, so the index where
        /// a key press helper sits depends on everything added before it.
        /// </summary>
        public void remove_OnKeyPress(_IZKEUEMEvents_OnKeyPressEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // A handler object also subscribed to another event is matched only through
                    // this field. Removing it here leaves its other subscriptions in place.
                    if (sinkHelper.m_OnKeyPressDelegate != null && sinkHelper.m_OnKeyPressDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // The release happens only when this removal empties the whole shared
                        // list, not when the last key press handler goes. Example: with one key
                        // press helper and one verify helper, count is 2, so removing the key
                        // press one keeps the connection point.
                        if (count == 1)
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

        /// <summary>
        /// Registers an enroll finger handler with its own helper. If this is the first
        /// subscription of any event, Init runs here before Advise.
        /// </summary>
        public void add_OnEnrollFinger(_IZKEUEMEvents_OnEnrollFingerEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                // The cookie is produced only by Advise, so it is copied onto the helper right
                // after the call and before the helper is listed.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnEnrollFingerDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one enroll finger subscription, searching the list from index 0, so the earliest
        /// matching helper is the one dropped.
        /// </summary>
        public void remove_OnEnrollFinger(_IZKEUEMEvents_OnEnrollFingerEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Example: if the same enroll finger handler sits at indexes 0 and 2, this
                    // call removes index 0 and stops. The helper at index 2 keeps receiving
                    // callbacks until a second remove.
                    if (sinkHelper.m_OnEnrollFingerDelegate != null && sinkHelper.m_OnEnrollFingerDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// Registers a new user handler on the shared connection point. The lock also covers Init,
        /// so two threads adding at once cannot both perform the lookup.
        /// </summary>
        public void add_OnNewUser(_IZKEUEMEvents_OnNewUserEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                // All cookies in the list come from the same connection point until a full
                // release. After a release and a new Init, cookies come from the newly found one.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnNewUserDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one new user subscription. If the list is empty but non-null, which happens when
        /// Advise threw right after Init, the loop does not run and nothing changes.
        /// </summary>
        public void remove_OnNewUser(_IZKEUEMEvents_OnNewUserEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // A delegate that targets the same method on the same object counts as equal.
                    // A separately written lambda with a different body does not match and is left
                    // subscribed.
                    if (sinkHelper.m_OnNewUserDelegate != null && sinkHelper.m_OnNewUserDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Releasing happens inside the matching branch, so a call with no match
                        // never releases, even when count is 1.
                        if (count == 1)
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

        /// <summary>
        /// Registers an EM data handler. The helper is listed only after Advise succeeds, so a
        /// failed Advise leaves no entry that a later remove could try to unadvise.
        /// </summary>
        public void add_OnEMData(_IZKEUEMEvents_OnEMDataEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The delegate is stored on the helper after Advise and the cookie assignment. The
                // whole sequence completes within the lock before add_OnEMData returns.
                sinkHelper.m_OnEMDataDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one EM data subscription, unadvising it with the cookie saved when it was added.
        /// </summary>
        public void remove_OnEMData(_IZKEUEMEvents_OnEMDataEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnEMDataDelegate != null && sinkHelper.m_OnEMDataDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvise needs m_ConnectionPoint to be non-null. This holds here because
                        // a non-null list is only ever present alongside a connection point from
                        // Init.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// Registers a connected handler. Every helper in the list, whatever its event, is advised
        /// on the same connection point and recorded the same way.
        /// </summary>
        public void add_OnConnected(_IZKEUEMEvents_OnConnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                // Example: after a full release, this Advise runs on the connection point from the
                // fresh Init, and its cookie is the only one in the new list.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnConnectedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one connected subscription. The list reference is read again on every call, so a
        /// list reset to null by an earlier removal ends this call at the early return.
        /// </summary>
        public void remove_OnConnected(_IZKEUEMEvents_OnConnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnConnectedDelegate != null && sinkHelper.m_OnConnectedDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Example: a connected helper and a disconnected helper are listed.
                        // Removing the connected one sees count 2 and keeps the connection point.
                        // Removing the disconnected one next sees count 1 and releases it.
                        if (count == 1)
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

        /// <summary>
        /// Registers a disconnected handler as its own sink, independent of any connected handler,
        /// so either can be removed without affecting the other.
        /// </summary>
        public void add_OnDisConnected(_IZKEUEMEvents_OnDisConnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the disconnected field is filled, which is what remove_OnDisConnected later
                // compares against.
                sinkHelper.m_OnDisConnectedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one disconnected subscription, following the same lookup, Unadvise and possible
        /// release steps as the other remove_ methods.
        /// </summary>
        public void remove_OnDisConnected(_IZKEUEMEvents_OnDisConnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnDisConnectedDelegate != null && sinkHelper.m_OnDisConnectedDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // After this branch the object is back in its constructed state, apart
                        // from the stored container, so a later add_ of any event works as if it
                        // were the first.
                        if (count == 1)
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

        /// <summary>
        /// Registers a finger handler. The Init check tests the connection point rather than the
        /// list, and because the two fields are set and cleared together either test gives the same
        /// answer.
        /// </summary>
        public void add_OnFinger(_IZKEUEMEvents_OnFingerEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The helper keeps a reference to the handler for as long as it is listed, so the
                // handler's target stays reachable until the matching remove.
                sinkHelper.m_OnFingerDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one finger subscription. Passing a delegate that was registered through a
        /// different add_ method, even an equal one, does not match here because only the finger
        /// field is compared.
        /// </summary>
        public void remove_OnFinger(_IZKEUEMEvents_OnFingerEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // The null check comes first so Equals is never called on a null stored
                    // delegate. A helper from another event therefore fails this test without
                    // throwing.
                    if (sinkHelper.m_OnFingerDelegate != null && sinkHelper.m_OnFingerDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// Registers a verify handler. Each call adds exactly one entry to the list, so the list
        /// length equals the number of subscriptions that are still active.
        /// </summary>
        public void add_OnVerify(_IZKEUEMEvents_OnVerifyEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the verify field is filled on the helper. No other remove_ method can find
                // this helper.
                sinkHelper.m_OnVerifyDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one verify subscription. With an empty call history the list is null and the
        /// early return avoids touching the null connection point.
        /// </summary>
        public void remove_OnVerify(_IZKEUEMEvents_OnVerifyEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnVerifyDelegate != null && sinkHelper.m_OnVerifyDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Example: two verify helpers are listed. The first removal sees count 2,
                        // removes index 0 and keeps the connection. The second sees count 1,
                        // removes the last helper and releases the connection.
                        if (count == 1)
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

        /// <summary>
        /// Registers a finger feature handler, creating the connection point first if nothing is
        /// currently subscribed.
        /// </summary>
        public void add_OnFingerFeature(_IZKEUEMEvents_OnFingerFeatureEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                // Advise runs inside the lock, so a remove_ on another thread cannot release the
                // connection point between the Init check and this call.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnFingerFeatureDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one finger feature subscription by delegate equality on its own field.
        /// </summary>
        public void remove_OnFingerFeature(_IZKEUEMEvents_OnFingerFeatureEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnFingerFeatureDelegate != null && sinkHelper.m_OnFingerFeatureDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvise is called on the helper that was just taken out of the list.
                        // Its cookie is read from the helper, not looked up again.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// Registers a HID number handler with a dedicated helper and cookie.
        /// </summary>
        public void add_OnHIDNum(_IZKEUEMEvents_OnHIDNumEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The handler is stored on the helper's HID number field, the only field
                // remove_OnHIDNum compares.
                sinkHelper.m_OnHIDNumDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one HID number subscription. Duplicates need one call each.
        /// </summary>
        public void remove_OnHIDNum(_IZKEUEMEvents_OnHIDNumEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnHIDNumDelegate != null && sinkHelper.m_OnHIDNumDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // A comparison with count is enough because count was taken before this
                        // removal. Checking the list's Count instead would give 0 here.
                        if (count == 1)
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

        /// <summary>
        /// Registers a door handler. Like the others, it grows the shared list by one and may
        /// trigger Init.
        /// </summary>
        public void add_OnDoor(_IZKEUEMEvents_OnDoorEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the door delegate field is set, which ties this helper to door callbacks
                // and to remove_OnDoor.
                sinkHelper.m_OnDoorDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one door subscription. Helpers from other events may sit before it in the list
        /// and are stepped over.
        /// </summary>
        public void remove_OnDoor(_IZKEUEMEvents_OnDoorEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnDoorDelegate != null && sinkHelper.m_OnDoorDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
                        {
                            // This release is reached only from inside the matching branch, so the
                            // connection point is never released while other subscriptions remain
                            // listed.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Registers an alarm handler as its own advised sink.
        /// </summary>
        public void add_OnAlarm(_IZKEUEMEvents_OnAlarmEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the alarm field is assigned on this helper. The cookie was already
                // assigned, and the helper is listed next.
                sinkHelper.m_OnAlarmDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one alarm subscription, unadvising it and releasing the connection point if it
        /// was the last subscription of any event.
        /// </summary>
        public void remove_OnAlarm(_IZKEUEMEvents_OnAlarmEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Matching uses Equals rather than reference identity, so a delegate recreated
                    // from the same method and target still removes the alarm subscription.
                    if (sinkHelper.m_OnAlarmDelegate != null && sinkHelper.m_OnAlarmDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// Registers a write card handler with its own helper on the shared connection point.
        /// </summary>
        public void add_OnWriteCard(_IZKEUEMEvents_OnWriteCardEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Fills the write card field, which is what remove_OnWriteCard compares against.
                sinkHelper.m_OnWriteCardDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one write card subscription. A call with no matching helper scans the whole list
        /// and returns without side effects.
        /// </summary>
        public void remove_OnWriteCard(_IZKEUEMEvents_OnWriteCardEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnWriteCardDelegate != null && sinkHelper.m_OnWriteCardDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Once reset, m_aEventSinkHelpers is null, so the next remove_ of any
                        // event returns at its early check until an add_ rebuilds it.
                        if (count == 1)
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

        /// <summary>
        /// Registers an empty card handler. Its helper is independent of the write card helpers
        /// even when the same handler object is used for both.
        /// </summary>
        public void add_OnEmptyCard(_IZKEUEMEvents_OnEmptyCardEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The empty card field is filled only on this helper. Other helpers of the same
                // handler are separate list entries.
                sinkHelper.m_OnEmptyCardDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one empty card subscription by scanning the shared list from the front.
        /// </summary>
        public void remove_OnEmptyCard(_IZKEUEMEvents_OnEmptyCardEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnEmptyCardDelegate != null && sinkHelper.m_OnEmptyCardDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Example: if this is the only helper, count is 1 and the connection point
                        // is released. If a write card helper is also listed, count is 2 and the
                        // connection point is kept.
                        if (count == 1)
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

        /// <summary>
        /// Registers a delete template handler with its own advised helper.
        /// </summary>
        public void add_OnDeleteTemplate(_IZKEUEMEvents_OnDeleteTemplateEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The delete template field is filled after the cookie, within the same lock as
                // the Advise call.
                sinkHelper.m_OnDeleteTemplateDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one delete template subscription. The lock keeps a concurrent add_ from
        /// inserting between the RemoveAt and the release decision.
        /// </summary>
        public void remove_OnDeleteTemplate(_IZKEUEMEvents_OnDeleteTemplateEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnDeleteTemplateDelegate != null && sinkHelper.m_OnDeleteTemplateDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // The count test uses the list size from before the removal, so a helper
                        // added by another thread cannot be dropped by this release, because the
                        // lock blocks the add_ until this method returns.
                        if (count == 1)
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

        /// <summary>
        /// Registers an extended transaction handler. It has its own delegate field, separate from
        /// the plain transaction one, so the two subscriptions are tracked independently.
        /// </summary>
        public void add_OnAttTransactionEx(_IZKEUEMEvents_OnAttTransactionExEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Filling m_OnAttTransactionExDelegate rather than m_OnAttTransactionDelegate
                // means remove_OnAttTransaction will never match this helper.
                sinkHelper.m_OnAttTransactionExDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one extended transaction subscription. Plain transaction helpers are passed over
        /// because only the extended field is compared.
        /// </summary>
        public void remove_OnAttTransactionEx(_IZKEUEMEvents_OnAttTransactionExEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnAttTransactionExDelegate != null && sinkHelper.m_OnAttTransactionExDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvise is called with the cookie that Advise returned for this
                        // helper's own sink.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// Registers an extended enroll finger handler. It is stored in a field of its own, apart
        /// from the plain enroll finger handlers.
        /// </summary>
        public void add_OnEnrollFingerEx(_IZKEUEMEvents_OnEnrollFingerExEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the extended enroll field is set, so remove_OnEnrollFinger and
                // remove_OnEnrollFingerEx each find only their own helpers.
                sinkHelper.m_OnEnrollFingerExDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one extended enroll finger subscription, stopping at the first helper whose
        /// extended field equals the handler.
        /// </summary>
        public void remove_OnEnrollFingerEx(_IZKEUEMEvents_OnEnrollFingerExEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnEnrollFingerExDelegate != null && sinkHelper.m_OnEnrollFingerExDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Example: if the list held only this helper, count is 1. After Unadvise
                        // the connection point is released, and the next add_ of any event
                        // performs a new lookup.
                        if (count == 1)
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

        /// <summary>
        /// Registers an extended job costing transaction handler with a dedicated helper and
        /// cookie.
        /// </summary>
        public void add_OnJobCostingTransactionEx(_IZKEUEMEvents_OnJobCostingTransactionExEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The job costing field is filled here, which is what
                // remove_OnJobCostingTransactionEx compares against.
                sinkHelper.m_OnJobCostingTransactionExDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one extended job costing transaction subscription.
        /// </summary>
        public void remove_OnJobCostingTransactionEx(_IZKEUEMEvents_OnJobCostingTransactionExEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnJobCostingTransactionExDelegate != null && sinkHelper.m_OnJobCostingTransactionExDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Release is tied to the whole list becoming empty, whichever event the
                        // last remaining helper belonged to.
                        if (count == 1)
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

        /// <summary>
        /// Registers a general event handler. Its helper goes into the same list as all the
        /// specific events.
        /// </summary>
        public void add_OnGeneralEvent(_IZKEUEMEvents_OnGeneralEventEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the general event field is set, so this helper is removable only through
                // remove_OnGeneralEvent.
                sinkHelper.m_OnGeneralEventDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one general event subscription. A null list means nothing is subscribed, and the
        /// call returns at once.
        /// </summary>
        public void remove_OnGeneralEvent(_IZKEUEMEvents_OnGeneralEventEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnGeneralEventDelegate != null && sinkHelper.m_OnGeneralEventDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Example: a general helper plus two transaction helpers give count 3 when
                        // this runs, so the connection point stays held for the two remaining
                        // subscriptions.
                        if (count == 1)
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

        /// <summary>
        /// Registers a handler for the newer extended transaction event. It has a third delegate
        /// field, separate from both other transaction variants.
        /// </summary>
        public void add_OnAttTransactionEx_New(_IZKEUEMEvents_OnAttTransactionEx_NewEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IZKEUEMEvents_SinkHelper sinkHelper = new _IZKEUEMEvents_SinkHelper();
                Int32 cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Storing the handler in m_OnAttTransactionEx_NewDelegate keeps it out of reach of
                // remove_OnAttTransactionEx and remove_OnAttTransaction.
                sinkHelper.m_OnAttTransactionEx_NewDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one subscription of the newer extended transaction event, following the same
        /// lookup and release steps as the other remove_ methods.
        /// </summary>
        public void remove_OnAttTransactionEx_New(_IZKEUEMEvents_OnAttTransactionEx_NewEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _IZKEUEMEvents_SinkHelper sinkHelper = (_IZKEUEMEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_OnAttTransactionEx_NewDelegate != null && sinkHelper.m_OnAttTransactionEx_NewDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Example: if this removal leaves the list empty, the connection point is
                        // released and both fields are cleared, returning the object to its
                        // constructed state.
                        if (count == 1)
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

        #endregion


        #region Class Construct
        /// <summary>
        /// Only casts and stores the container. An object that does not implement
        /// IConnectionPointContainer throws InvalidCastException here. A null container passes the
        /// cast and fails at the first add_, because Init then calls through a null reference. No
        /// COM call is made until the first add_.
        /// </summary>
        public _IZKEUEMEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Invokes the Finalize method found by reflection on the runtime type, then calls
        /// SuppressFinalize so the finalizer thread does not run it again. These binding flags also
        /// admit an inherited protected Finalize. It does not take the lock used by the add_ and
        /// remove_ methods.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
