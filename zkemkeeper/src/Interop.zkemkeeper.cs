/*
 * Receives callbacks through the _IZKEMEvents interface and forwards each one to a .NET delegate.
 * Every callback method reads its matching m_On...Delegate field into a local variable. If that
 * delegate is non-null, the method invokes it with the same arguments; otherwise the call does
 * nothing. Handlers are attached and detached only by assigning these public fields from outside.
 * Apart from the delegates, the only state is the integer m_dwCookie.
 */
using System.Runtime.InteropServices;

namespace zkemkeeper {
    /// <summary>
    /// FHidden marks the class as hidden in a type library. ClassInterfaceType.None stops COM
    /// interop from generating a class interface, so COM clients see the object only through the
    /// interfaces it implements, here _IZKEMEvents.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IZKEMEvents_SinkHelper : _IZKEMEvents {
        /// <summary>
        /// There is one delegate field per callback. Assigning a field replaces the previous
        /// handler rather than adding to it, though the assigned delegate may itself be a multicast
        /// combination. A null field means that callback is dropped silently.
        /// </summary>
        public _IZKEMEvents_OnAttTransactionEventHandler m_OnAttTransactionDelegate;
        public _IZKEMEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
        public _IZKEMEvents_OnEnrollFingerEventHandler m_OnEnrollFingerDelegate;
        public _IZKEMEvents_OnNewUserEventHandler m_OnNewUserDelegate;
        public _IZKEMEvents_OnEMDataEventHandler m_OnEMDataDelegate;
        public _IZKEMEvents_OnConnectedEventHandler m_OnConnectedDelegate;
        public _IZKEMEvents_OnDisConnectedEventHandler m_OnDisConnectedDelegate;
        public _IZKEMEvents_OnFingerEventHandler m_OnFingerDelegate;
        public _IZKEMEvents_OnVerifyEventHandler m_OnVerifyDelegate;
        public _IZKEMEvents_OnFingerFeatureEventHandler m_OnFingerFeatureDelegate;
        public _IZKEMEvents_OnHIDNumEventHandler m_OnHIDNumDelegate;
        public _IZKEMEvents_OnDoorEventHandler m_OnDoorDelegate;
        public _IZKEMEvents_OnAlarmEventHandler m_OnAlarmDelegate;
        public _IZKEMEvents_OnWriteCardEventHandler m_OnWriteCardDelegate;
        public _IZKEMEvents_OnEmptyCardEventHandler m_OnEmptyCardDelegate;
        public _IZKEMEvents_OnDeleteTemplateEventHandler m_OnDeleteTemplateDelegate;
        public _IZKEMEvents_OnAttTransactionExEventHandler m_OnAttTransactionExDelegate;
        public _IZKEMEvents_OnEnrollFingerExEventHandler m_OnEnrollFingerExDelegate;
        public _IZKEMEvents_OnGeneralEventEventHandler m_OnGeneralEventDelegate;
        public _IZKEMEvents_OnAttTransactionEx_NewEventHandler m_OnAttTransactionEx_NewDelegate;
        /// <summary>
        /// This public integer is set to 0 by the constructor and is not read or changed anywhere
        /// else in this class, so its meaning depends on the code that assigns it.
        /// </summary>
        public int m_dwCookie;
        public void OnAttTransaction(int EnrollNumber, int IsInValid, int AttState, int VerifyMethod, int Year, int Month, int Day, int Hour, int Minute, int Second) {
            // Copying the field into a local before the null check means the delegate tested is
            // the one invoked. If another thread sets the field to null between the check and the
            // call, no NullReferenceException occurs. The same pattern repeats in every callback
            // below.
            _IZKEMEvents_OnAttTransactionEventHandler handler = this.m_OnAttTransactionDelegate;
            if (handler != null) {
                // Arguments are passed through unchanged and in the same order. Any exception the
                // handler throws propagates out of this method to whoever called OnAttTransaction.
                handler.Invoke(EnrollNumber, IsInValid, AttState, VerifyMethod, Year, Month, Day, Hour, Minute, Second);
                return;
            }
        }

        public void OnKeyPress(int KeyCode) {
            _IZKEMEvents_OnKeyPressEventHandler handler = this.m_OnKeyPressDelegate;
            if (handler != null) {
                handler.Invoke(KeyCode);
                return;
            }
        }

        public void OnEnrollFinger(int EnrollNumber, int FingerIndex, int ActionResult, int TemplateLength) {
            _IZKEMEvents_OnEnrollFingerEventHandler handler = this.m_OnEnrollFingerDelegate;
            if (handler != null) {
                handler.Invoke(EnrollNumber, FingerIndex, ActionResult, TemplateLength);
                return;
            }
        }

        public void OnNewUser(int EnrollNumber) {
            _IZKEMEvents_OnNewUserEventHandler handler = this.m_OnNewUserDelegate;
            if (handler != null) {
                handler.Invoke(EnrollNumber);
                return;
            }
        }

        /// <summary>
        /// EMData is passed by reference, and the forwarding call below passes that same reference
        /// on. A handler that assigns to its EMData parameter therefore changes the variable the
        /// caller passed in.
        /// </summary>
        public void OnEMData(int DeviceType, int SerialNumber, ref sbyte EMData) {
            _IZKEMEvents_OnEMDataEventHandler handler = this.m_OnEMDataDelegate;
            if (handler != null) {
                handler.Invoke(DeviceType, SerialNumber, ref EMData);
                return;
            }
        }

        /// <summary>
        /// OnConnected and OnDisConnected carry no arguments, so a handler gets no data beyond the
        /// fact that it was called.
        /// </summary>
        public void OnConnected() {
            _IZKEMEvents_OnConnectedEventHandler handler = this.m_OnConnectedDelegate;
            if (handler != null) {
                handler.Invoke();
                return;
            }
        }

        public void OnDisConnected() {
            _IZKEMEvents_OnDisConnectedEventHandler handler = this.m_OnDisConnectedDelegate;
            if (handler != null) {
                handler.Invoke();
                return;
            }
        }

        public void OnFinger() {
            _IZKEMEvents_OnFingerEventHandler handler = this.m_OnFingerDelegate;
            if (handler != null) {
                handler.Invoke();
                return;
            }
        }

        public void OnVerify(int UserID) {
            _IZKEMEvents_OnVerifyEventHandler handler = this.m_OnVerifyDelegate;
            if (handler != null) {
                handler.Invoke(UserID);
                return;
            }
        }

        public void OnFingerFeature(int Score) {
            _IZKEMEvents_OnFingerFeatureEventHandler handler = this.m_OnFingerFeatureDelegate;
            if (handler != null) {
                handler.Invoke(Score);
                return;
            }
        }

        public void OnHIDNum(int CardNumber) {
            _IZKEMEvents_OnHIDNumEventHandler handler = this.m_OnHIDNumDelegate;
            if (handler != null) {
                handler.Invoke(CardNumber);
                return;
            }
        }

        public void OnDoor(int doorIndex) {
            _IZKEMEvents_OnDoorEventHandler handler = this.m_OnDoorDelegate;
            if (handler != null) {
                handler.Invoke(doorIndex);
                return;
            }
        }

        /// <summary>
        /// AlarmType, EnrollNumber and Verified are forwarded as plain ints with no range checks,
        /// so whatever values arrive reach the handler unchanged.
        /// </summary>
        public void OnAlarm(int AlarmType, int EnrollNumber, int Verified) {
            _IZKEMEvents_OnAlarmEventHandler handler = this.m_OnAlarmDelegate;
            if (handler != null) {
                handler.Invoke(AlarmType, EnrollNumber, Verified);
                return;
            }
        }

        public void OnWriteCard(int enrollNumber, int actionResult, int length) {
            _IZKEMEvents_OnWriteCardEventHandler handler = this.m_OnWriteCardDelegate;
            if (handler != null) {
                handler.Invoke(enrollNumber, actionResult, length);
                return;
            }
        }

        public void OnEmptyCard(int actionResult) {
            _IZKEMEvents_OnEmptyCardEventHandler handler = this.m_OnEmptyCardDelegate;
            if (handler != null) {
                handler.Invoke(actionResult);
                return;
            }
        }

        public void OnDeleteTemplate(int enrollNumber, int actionResult) {
            _IZKEMEvents_OnDeleteTemplateEventHandler handler = this.m_OnDeleteTemplateDelegate;
            if (handler != null) {
                handler.Invoke(enrollNumber, actionResult);
                return;
            }
        }

        /// <summary>
        /// Unlike OnAttTransaction, the enroll number arrives as a string and there is an extra
        /// integer WorkCode. The two callbacks use separate delegate fields, so a handler attached
        /// to one does not receive calls made to the other.
        /// </summary>
        public void OnAttTransactionEx(string EnrollNumber, int IsInValid, int AttState, int VerifyMethod, int Year, int Month, int Day, int Hour, int Minute, int Second, int WorkCode) {
            _IZKEMEvents_OnAttTransactionExEventHandler handler = this.m_OnAttTransactionExDelegate;
            if (handler != null) {
                handler.Invoke(EnrollNumber, IsInValid, AttState, VerifyMethod, Year, Month, Day, Hour, Minute, Second, WorkCode);
                return;
            }
        }

        /// <summary>
        /// This mirrors OnEnrollFinger but with a string enroll number. It dispatches to its own
        /// field, so both delegates must be assigned if both callbacks are to be handled.
        /// </summary>
        public void OnEnrollFingerEx(string EnrollNumber, int FingerIndex, int ActionResult, int TemplateLength) {
            _IZKEMEvents_OnEnrollFingerExEventHandler handler = this.m_OnEnrollFingerExDelegate;
            if (handler != null) {
                handler.Invoke(EnrollNumber, FingerIndex, ActionResult, TemplateLength);
                return;
            }
        }

        /// <summary>
        /// The string is forwarded as is; nothing here parses it, so any structure in EventString
        /// is left for the handler to interpret.
        /// </summary>
        public void OnGeneralEvent(string EventString) {
            _IZKEMEvents_OnGeneralEventEventHandler handler = this.m_OnGeneralEventDelegate;
            if (handler != null) {
                handler.Invoke(EventString);
                return;
            }
        }

        /// <summary>
        /// The parameters match OnAttTransactionEx except that WorkCode is a string rather than an
        /// int, and it dispatches to its own delegate field. A handler written for
        /// OnAttTransactionEx cannot be assigned here without changing its WorkCode parameter type.
        /// </summary>
        public void OnAttTransactionEx_New(string EnrollNumber, int IsInValid, int AttState, int VerifyMethod, int Year, int Month, int Day, int Hour, int Minute, int Second, string WorkCode) {
            _IZKEMEvents_OnAttTransactionEx_NewEventHandler handler = this.m_OnAttTransactionEx_NewDelegate;
            if (handler != null) {
                handler.Invoke(EnrollNumber, IsInValid, AttState, VerifyMethod, Year, Month, Day, Hour, Minute, Second, WorkCode);
                return;
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink. It leaves
        /// every callback without a handler and the cookie at 0 until other code assigns them.
        /// </summary>
        internal _IZKEMEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnAttTransactionDelegate = null;
            this.m_OnKeyPressDelegate = null;
            this.m_OnEnrollFingerDelegate = null;
            this.m_OnNewUserDelegate = null;
            this.m_OnEMDataDelegate = null;
            this.m_OnConnectedDelegate = null;
            this.m_OnDisConnectedDelegate = null;
            this.m_OnFingerDelegate = null;
            this.m_OnVerifyDelegate = null;
            this.m_OnFingerFeatureDelegate = null;
            this.m_OnHIDNumDelegate = null;
            this.m_OnDoorDelegate = null;
            this.m_OnAlarmDelegate = null;
            this.m_OnWriteCardDelegate = null;
            this.m_OnEmptyCardDelegate = null;
            this.m_OnDeleteTemplateDelegate = null;
            this.m_OnAttTransactionExDelegate = null;
            this.m_OnEnrollFingerExDelegate = null;
            this.m_OnGeneralEventDelegate = null;
            this.m_OnAttTransactionEx_NewDelegate = null;
        }
    }
}
