#pragma warning disable 1591

namespace AxZKFPEngXControl
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// This class contains all the common members of the ActiveX control!
    /// </summary>
    [DefaultEvent("OnFingerTouching")]
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{ca69969c-2f27-41d3-954d-a48b941c3ba7}")]
    public class AxZKFPEngX : AxHost
    {
        
        /// <summary>
        /// Typed COM interface that every member forwards to. It stays null until AttachInterfaces
        /// succeeds. Because that method swallows a failed cast, it can still be null after the
        /// control exists, which is why each member tests it before calling through.
        /// </summary>
        private ZKFPEngXControl.IZKFPEngX ocx;
        
        /// <summary>
        /// Sink object handed to the connection point in CreateSink. It is constructed with a
        /// reference to this wrapper and is not used anywhere else in this class.
        /// </summary>
        private AxZKFPEngXEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Advise connection created in CreateSink and closed by DetachSink. It remains null if
        /// CreateSink threw before assigning it, and DetachSink relies on its own catch block to
        /// absorb that case.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// This field and the seven after it hold the invocation lists of the eight public events,
        /// one field per event. A field is null while its event has no handlers, and the matching
        /// Raise method checks for null before invoking.
        /// </summary>
        private IZKFPEngXEvents_OnFeatureInfoEventHandler OnOnFeatureInfoEvent;

        private IZKFPEngXEvents_OnImageReceivedEventHandler OnOnImageReceivedEvent;

        private IZKFPEngXEvents_OnEnrollEventHandler OnOnEnrollEvent;

        private IZKFPEngXEvents_OnCaptureEventHandler OnOnCaptureEvent;

        private IZKFPEngXEvents_OnCaptureToFileEventHandler OnOnCaptureToFileEvent;

        private IZKFPEngXEvents_OnEnrollToFileEventHandler OnOnEnrollToFileEvent;

        /// <summary>
        /// The finger touching and leaving events carry no payload, so they use plain EventHandler
        /// with EventArgs instead of a control-specific handler type.
        /// </summary>
        private System.EventHandler OnOnFingerTouchingEvent;

        private System.EventHandler OnOnFingerLeavingEvent;

        /// <summary>
        /// Passes the same class ID as the ClsidAttribute to AxHost, which uses it to create the
        /// underlying COM object. Nothing else is initialised here: ocx, the sink and the cookie
        /// are all set later by the AxHost overrides at the bottom of the class.
        /// </summary>
        public AxZKFPEngX() : 
                base("ca69969c-2f27-41d3-954d-a48b941c3ba7")
        {
        }

        /// <summary>
        /// Hidden keeps the Windows Forms designer from writing this value into generated form
        /// code, so it can only be set at run time. DispId 6 is the dispatch ID of the matching
        /// member on the COM interface.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual int EnrollCount
        {
            // Reads the live value from the control every time; the wrapper caches nothing, so two
            // reads can differ if the control changes it in between.
            get
            {
                if ((this.ocx == null))
                {
                    // The exception carries the property name and PropertyGet, which is the only
                    // context a caller gets about which access failed.
                    throw new InvalidActiveXStateException("EnrollCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnrollCount;
            }
            // The value goes straight to the control with no range check in this wrapper, so zero,
            // negative or very large ints reach the control unchanged.
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("EnrollCount", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnrollCount = value;
            }
        }

        /// <summary>
        /// Follows the same guarded forwarding pattern as EnrollCount. Which ints are valid is
        /// decided by the control, not by this code.
        /// </summary>
        [DispId(37)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual int SensorIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("SensorIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SensorIndex;
            }
            // Assigning before the interface is attached throws InvalidActiveXStateException with
            // PropertySet instead of being remembered for later.
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("SensorIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SensorIndex = value;
            }
        }

        /// <summary>
        /// Int property forwarded unchanged in both directions. The attributes only affect designer
        /// serialization and COM dispatch, not the value.
        /// </summary>
        [DispId(21)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual int Threshold
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("Threshold", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Threshold;
            }
            // No clamping or validation happens here, so an out-of-range value is the control's to
            // accept or reject.
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("Threshold", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Threshold = value;
            }
        }

        /// <summary>
        /// String property. The wrapper forwards null or an empty string to the control exactly as
        /// given.
        /// </summary>
        [DispId(43)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual string VerTplFileName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("VerTplFileName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VerTplFileName;
            }
            // The assigned string is not checked for existence as a path or for format before it
            // is passed on.
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("VerTplFileName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VerTplFileName = value;
            }
        }

        /// <summary>
        /// Same guarded pattern as VerTplFileName, with its own dispatch ID of 44.
        /// </summary>
        [DispId(44)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual string RegTplFileName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("RegTplFileName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RegTplFileName;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("RegTplFileName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RegTplFileName = value;
            }
        }

        /// <summary>
        /// Int property with dispatch ID 49, forwarded unchanged.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(49)]
        public virtual int OneToOneThreshold
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("OneToOneThreshold", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OneToOneThreshold;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("OneToOneThreshold", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OneToOneThreshold = value;
            }
        }

        /// <summary>
        /// Bool property read from and written to the control on each access. The wrapper keeps no
        /// copy, so it always reflects the control's current state.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(32)]
        public virtual bool Active
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("Active", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Active;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("Active", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Setting this forwards immediately. Whether the control raises events as a result
                // depends on the sink being connected in CreateSink.
                this.ocx.Active = value;
            }
        }

        /// <summary>
        /// Bool property with dispatch ID 40, forwarded in both directions.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(40)]
        public virtual bool IsRegister
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("IsRegister", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsRegister;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("IsRegister", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IsRegister = value;
            }
        }

        /// <summary>
        /// Int property with dispatch ID 47. Any bound on it is enforced, if at all, by the
        /// control.
        /// </summary>
        [DispId(47)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual int EnrollIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("EnrollIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnrollIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("EnrollIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnrollIndex = value;
            }
        }

        /// <summary>
        /// String property with dispatch ID 50. The wrapper exposes a setter because the COM
        /// interface declares one.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(50)]
        public virtual string SensorSN
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("SensorSN", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SensorSN;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("SensorSN", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SensorSN = value;
            }
        }

        /// <summary>
        /// Declared with both accessors because the COM interface has both. The wrapper forwards an
        /// assignment without checking whether the control accepts it.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(51)]
        public virtual string FPEngineVersion
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("FPEngineVersion", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FPEngineVersion;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("FPEngineVersion", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FPEngineVersion = value;
            }
        }

        /// <summary>
        /// Int with dispatch ID 52, read from the control on each get.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(52)]
        public virtual int ImageWidth
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("ImageWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageWidth;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("ImageWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ImageWidth = value;
            }
        }

        /// <summary>
        /// Int with dispatch ID 53. Like ImageWidth, this wrapper does not keep the two values
        /// consistent; each is forwarded separately.
        /// </summary>
        [DispId(53)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual int ImageHeight
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("ImageHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageHeight;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("ImageHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ImageHeight = value;
            }
        }

        /// <summary>
        /// Int with dispatch ID 54, forwarded unchanged in both directions.
        /// </summary>
        [DispId(54)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual int SensorCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("SensorCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SensorCount;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("SensorCount", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SensorCount = value;
            }
        }

        /// <summary>
        /// Int with dispatch ID 55. The setter forwards any value, including zero or a negative
        /// number.
        /// </summary>
        [DispId(55)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual int TemplateLen
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("TemplateLen", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TemplateLen;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("TemplateLen", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TemplateLen = value;
            }
        }

        /// <summary>
        /// Bool with dispatch ID 56, read from and written to the control without caching.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(56)]
        public virtual bool EngineValid
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("EngineValid", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EngineValid;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("EngineValid", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EngineValid = value;
            }
        }

        /// <summary>
        /// Bool with dispatch ID 71, forwarded in both directions.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispId(71)]
        public virtual bool ForceSecondMatch
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("ForceSecondMatch", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ForceSecondMatch;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("ForceSecondMatch", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ForceSecondMatch = value;
            }
        }

        /// <summary>
        /// Read-only in this wrapper: only a getter is declared, so assigning it does not compile.
        /// </summary>
        [DispId(203)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual string Vendor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("Vendor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Vendor;
            }
        }

        /// <summary>
        /// Read-only string with dispatch ID 207, fetched from the control on each read.
        /// </summary>
        [DispId(207)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual string ProduceName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("ProduceName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProduceName;
            }
        }

        /// <summary>
        /// Read-only and typed int rather than bool; the control's value is returned unchanged.
        /// </summary>
        [DispId(210)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual int IsSupportAuxDevice
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new InvalidActiveXStateException("IsSupportAuxDevice", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsSupportAuxDevice;
            }
        }

        /// <summary>
        /// 得到指紋特徵資訊
        /// </summary>
        public event IZKFPEngXEvents_OnFeatureInfoEventHandler OnFeatureInfo
        {
            // Adds a handler without a lock. The loop reads the current list, builds a combined
            // list, and stores it only if the field still holds what was read; otherwise it
            // retries with the newer value. For example, if the field holds A, thread 1 reads A
            // and builds A+B while thread 2 stores A+C first, the exchange fails and returns A+C.
            // The next pass then stores A+C+B, so neither handler is lost.
            add
            {
                IZKFPEngXEvents_OnFeatureInfoEventHandler IZKFPEngXEvents_OnFeatureInfoEventHandler = OnOnFeatureInfoEvent;
                IZKFPEngXEvents_OnFeatureInfoEventHandler IZKFPEngXEvents_OnFeatureInfoEventHandler2;
                do
                {
                    IZKFPEngXEvents_OnFeatureInfoEventHandler2 = IZKFPEngXEvents_OnFeatureInfoEventHandler;
                    // CompareExchange writes only when the field still equals the snapshot, and
                    // always returns what the field held before the call. The loop condition
                    // compares that returned value with the snapshot to detect whether the write
                    // happened.
                    IZKFPEngXEvents_OnFeatureInfoEventHandler = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnFeatureInfoEventHandler>(ref OnOnFeatureInfoEvent, ((IZKFPEngXEvents_OnFeatureInfoEventHandler)(System.Delegate.Combine(IZKFPEngXEvents_OnFeatureInfoEventHandler2, value))), IZKFPEngXEvents_OnFeatureInfoEventHandler2);
                }
                while ((IZKFPEngXEvents_OnFeatureInfoEventHandler != IZKFPEngXEvents_OnFeatureInfoEventHandler2));
            }
            // Removes a handler with the same retry loop. Delegate.Remove drops the last
            // occurrence of the value, leaves the list unchanged if the value is absent, and
            // yields null when the last handler goes, which makes the Raise method skip the call.
            remove
            {
                IZKFPEngXEvents_OnFeatureInfoEventHandler IZKFPEngXEvents_OnFeatureInfoEventHandler = OnOnFeatureInfoEvent;
                IZKFPEngXEvents_OnFeatureInfoEventHandler IZKFPEngXEvents_OnFeatureInfoEventHandler2;
                do
                {
                    IZKFPEngXEvents_OnFeatureInfoEventHandler2 = IZKFPEngXEvents_OnFeatureInfoEventHandler;
                    IZKFPEngXEvents_OnFeatureInfoEventHandler = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnFeatureInfoEventHandler>(ref OnOnFeatureInfoEvent, ((IZKFPEngXEvents_OnFeatureInfoEventHandler)(System.Delegate.Remove(IZKFPEngXEvents_OnFeatureInfoEventHandler2, value))), IZKFPEngXEvents_OnFeatureInfoEventHandler2);
                }
                while ((IZKFPEngXEvents_OnFeatureInfoEventHandler != IZKFPEngXEvents_OnFeatureInfoEventHandler2));
            }
        }

        /// <summary>
        /// 得到指紋圖像灰度資訊
        /// </summary>
        public event IZKFPEngXEvents_OnImageReceivedEventHandler OnImageReceived
        {
            // Uses the same compare-and-swap loop as OnFeatureInfo. Here the variable ending in 2
            // holds the latest read and the one ending in 3 holds the snapshot being combined.
            add
            {
                IZKFPEngXEvents_OnImageReceivedEventHandler IZKFPEngXEvents_OnImageReceivedEventHandler2 = OnOnImageReceivedEvent;
                IZKFPEngXEvents_OnImageReceivedEventHandler IZKFPEngXEvents_OnImageReceivedEventHandler3;
                do
                {
                    IZKFPEngXEvents_OnImageReceivedEventHandler3 = IZKFPEngXEvents_OnImageReceivedEventHandler2;
                    IZKFPEngXEvents_OnImageReceivedEventHandler2 = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnImageReceivedEventHandler>(ref OnOnImageReceivedEvent, ((IZKFPEngXEvents_OnImageReceivedEventHandler)(System.Delegate.Combine(IZKFPEngXEvents_OnImageReceivedEventHandler3, value))), IZKFPEngXEvents_OnImageReceivedEventHandler3);
                }
                while ((IZKFPEngXEvents_OnImageReceivedEventHandler2 != IZKFPEngXEvents_OnImageReceivedEventHandler3));
            }
            // Same retry loop with Delegate.Remove. Removing a handler that was never added leaves
            // the list unchanged.
            remove
            {
                IZKFPEngXEvents_OnImageReceivedEventHandler IZKFPEngXEvents_OnImageReceivedEventHandler2 = OnOnImageReceivedEvent;
                IZKFPEngXEvents_OnImageReceivedEventHandler IZKFPEngXEvents_OnImageReceivedEventHandler3;
                do
                {
                    IZKFPEngXEvents_OnImageReceivedEventHandler3 = IZKFPEngXEvents_OnImageReceivedEventHandler2;
                    IZKFPEngXEvents_OnImageReceivedEventHandler2 = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnImageReceivedEventHandler>(ref OnOnImageReceivedEvent, ((IZKFPEngXEvents_OnImageReceivedEventHandler)(System.Delegate.Remove(IZKFPEngXEvents_OnImageReceivedEventHandler3, value))), IZKFPEngXEvents_OnImageReceivedEventHandler3);
                }
                while ((IZKFPEngXEvents_OnImageReceivedEventHandler2 != IZKFPEngXEvents_OnImageReceivedEventHandler3));
            }
        }

        /// <summary>
        /// 得到註冊指紋的資訊
        /// </summary>
        public event IZKFPEngXEvents_OnEnrollEventHandler OnEnroll
        {
            // Compare-and-swap add as above, but the naming is reversed: the variable ending in 3
            // is the latest read and the one ending in 2 is the snapshot.
            add
            {
                IZKFPEngXEvents_OnEnrollEventHandler IZKFPEngXEvents_OnEnrollEventHandler3 = OnOnEnrollEvent;
                IZKFPEngXEvents_OnEnrollEventHandler IZKFPEngXEvents_OnEnrollEventHandler2;
                do
                {
                    IZKFPEngXEvents_OnEnrollEventHandler2 = IZKFPEngXEvents_OnEnrollEventHandler3;
                    IZKFPEngXEvents_OnEnrollEventHandler3 = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnEnrollEventHandler>(ref OnOnEnrollEvent, ((IZKFPEngXEvents_OnEnrollEventHandler)(System.Delegate.Combine(IZKFPEngXEvents_OnEnrollEventHandler2, value))), IZKFPEngXEvents_OnEnrollEventHandler2);
                }
                while ((IZKFPEngXEvents_OnEnrollEventHandler3 != IZKFPEngXEvents_OnEnrollEventHandler2));
            }
            // Retry-loop removal. When the last OnEnroll handler is removed the field becomes
            // null, and RaiseOnOnEnroll then does nothing.
            remove
            {
                IZKFPEngXEvents_OnEnrollEventHandler IZKFPEngXEvents_OnEnrollEventHandler3 = OnOnEnrollEvent;
                IZKFPEngXEvents_OnEnrollEventHandler IZKFPEngXEvents_OnEnrollEventHandler2;
                do
                {
                    IZKFPEngXEvents_OnEnrollEventHandler2 = IZKFPEngXEvents_OnEnrollEventHandler3;
                    IZKFPEngXEvents_OnEnrollEventHandler3 = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnEnrollEventHandler>(ref OnOnEnrollEvent, ((IZKFPEngXEvents_OnEnrollEventHandler)(System.Delegate.Remove(IZKFPEngXEvents_OnEnrollEventHandler2, value))), IZKFPEngXEvents_OnEnrollEventHandler2);
                }
                while ((IZKFPEngXEvents_OnEnrollEventHandler3 != IZKFPEngXEvents_OnEnrollEventHandler2));
            }
        }

        /// <summary>
        /// 算法提取特徵成功
        /// </summary>
        public event IZKFPEngXEvents_OnCaptureEventHandler OnCapture
        {
            // Same lock-free add. Concurrent subscriptions from different threads all end up in
            // the list.
            add
            {
                IZKFPEngXEvents_OnCaptureEventHandler IZKFPEngXEvents_OnCaptureEventHandler2 = OnOnCaptureEvent;
                IZKFPEngXEvents_OnCaptureEventHandler IZKFPEngXEvents_OnCaptureEventHandler3;
                do
                {
                    IZKFPEngXEvents_OnCaptureEventHandler3 = IZKFPEngXEvents_OnCaptureEventHandler2;
                    IZKFPEngXEvents_OnCaptureEventHandler2 = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnCaptureEventHandler>(ref OnOnCaptureEvent, ((IZKFPEngXEvents_OnCaptureEventHandler)(System.Delegate.Combine(IZKFPEngXEvents_OnCaptureEventHandler3, value))), IZKFPEngXEvents_OnCaptureEventHandler3);
                }
                while ((IZKFPEngXEvents_OnCaptureEventHandler2 != IZKFPEngXEvents_OnCaptureEventHandler3));
            }
            // Same lock-free removal. A handler added twice must be removed twice before it stops
            // being called.
            remove
            {
                IZKFPEngXEvents_OnCaptureEventHandler IZKFPEngXEvents_OnCaptureEventHandler2 = OnOnCaptureEvent;
                IZKFPEngXEvents_OnCaptureEventHandler IZKFPEngXEvents_OnCaptureEventHandler3;
                do
                {
                    IZKFPEngXEvents_OnCaptureEventHandler3 = IZKFPEngXEvents_OnCaptureEventHandler2;
                    IZKFPEngXEvents_OnCaptureEventHandler2 = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnCaptureEventHandler>(ref OnOnCaptureEvent, ((IZKFPEngXEvents_OnCaptureEventHandler)(System.Delegate.Remove(IZKFPEngXEvents_OnCaptureEventHandler3, value))), IZKFPEngXEvents_OnCaptureEventHandler3);
                }
                while ((IZKFPEngXEvents_OnCaptureEventHandler2 != IZKFPEngXEvents_OnCaptureEventHandler3));
            }
        }

        /// <summary>
        /// 算法提取特徵成功
        /// </summary>
        public event IZKFPEngXEvents_OnCaptureToFileEventHandler OnCaptureToFile
        {
            // Same lock-free add, updating the OnCaptureToFile list only, which is independent of
            // OnCapture.
            add
            {
                IZKFPEngXEvents_OnCaptureToFileEventHandler IZKFPEngXEvents_OnCaptureToFileEventHandler2 = OnOnCaptureToFileEvent;
                IZKFPEngXEvents_OnCaptureToFileEventHandler IZKFPEngXEvents_OnCaptureToFileEventHandler3;
                do
                {
                    IZKFPEngXEvents_OnCaptureToFileEventHandler3 = IZKFPEngXEvents_OnCaptureToFileEventHandler2;
                    IZKFPEngXEvents_OnCaptureToFileEventHandler2 = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnCaptureToFileEventHandler>(ref OnOnCaptureToFileEvent, ((IZKFPEngXEvents_OnCaptureToFileEventHandler)(System.Delegate.Combine(IZKFPEngXEvents_OnCaptureToFileEventHandler3, value))), IZKFPEngXEvents_OnCaptureToFileEventHandler3);
                }
                while ((IZKFPEngXEvents_OnCaptureToFileEventHandler2 != IZKFPEngXEvents_OnCaptureToFileEventHandler3));
            }
            // Same lock-free removal on the OnCaptureToFile list.
            remove
            {
                IZKFPEngXEvents_OnCaptureToFileEventHandler IZKFPEngXEvents_OnCaptureToFileEventHandler2 = OnOnCaptureToFileEvent;
                IZKFPEngXEvents_OnCaptureToFileEventHandler IZKFPEngXEvents_OnCaptureToFileEventHandler3;
                do
                {
                    IZKFPEngXEvents_OnCaptureToFileEventHandler3 = IZKFPEngXEvents_OnCaptureToFileEventHandler2;
                    IZKFPEngXEvents_OnCaptureToFileEventHandler2 = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnCaptureToFileEventHandler>(ref OnOnCaptureToFileEvent, ((IZKFPEngXEvents_OnCaptureToFileEventHandler)(System.Delegate.Remove(IZKFPEngXEvents_OnCaptureToFileEventHandler3, value))), IZKFPEngXEvents_OnCaptureToFileEventHandler3);
                }
                while ((IZKFPEngXEvents_OnCaptureToFileEventHandler2 != IZKFPEngXEvents_OnCaptureToFileEventHandler3));
            }
        }

        /// <summary>
        /// 得到註冊指紋的資訊
        /// </summary>
        public event IZKFPEngXEvents_OnEnrollToFileEventHandler OnEnrollToFile
        {
            // Same lock-free add, with the variable ending in 3 holding the latest read, as in
            // OnEnroll.
            add
            {
                IZKFPEngXEvents_OnEnrollToFileEventHandler IZKFPEngXEvents_OnEnrollToFileEventHandler3 = OnOnEnrollToFileEvent;
                IZKFPEngXEvents_OnEnrollToFileEventHandler IZKFPEngXEvents_OnEnrollToFileEventHandler2;
                do
                {
                    IZKFPEngXEvents_OnEnrollToFileEventHandler2 = IZKFPEngXEvents_OnEnrollToFileEventHandler3;
                    IZKFPEngXEvents_OnEnrollToFileEventHandler3 = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnEnrollToFileEventHandler>(ref OnOnEnrollToFileEvent, ((IZKFPEngXEvents_OnEnrollToFileEventHandler)(System.Delegate.Combine(IZKFPEngXEvents_OnEnrollToFileEventHandler2, value))), IZKFPEngXEvents_OnEnrollToFileEventHandler2);
                }
                while ((IZKFPEngXEvents_OnEnrollToFileEventHandler3 != IZKFPEngXEvents_OnEnrollToFileEventHandler2));
            }
            // Same lock-free removal on the OnEnrollToFile list.
            remove
            {
                IZKFPEngXEvents_OnEnrollToFileEventHandler IZKFPEngXEvents_OnEnrollToFileEventHandler3 = OnOnEnrollToFileEvent;
                IZKFPEngXEvents_OnEnrollToFileEventHandler IZKFPEngXEvents_OnEnrollToFileEventHandler2;
                do
                {
                    IZKFPEngXEvents_OnEnrollToFileEventHandler2 = IZKFPEngXEvents_OnEnrollToFileEventHandler3;
                    IZKFPEngXEvents_OnEnrollToFileEventHandler3 = System.Threading.Interlocked.CompareExchange<IZKFPEngXEvents_OnEnrollToFileEventHandler>(ref OnOnEnrollToFileEvent, ((IZKFPEngXEvents_OnEnrollToFileEventHandler)(System.Delegate.Remove(IZKFPEngXEvents_OnEnrollToFileEventHandler2, value))), IZKFPEngXEvents_OnEnrollToFileEventHandler2);
                }
                while ((IZKFPEngXEvents_OnEnrollToFileEventHandler3 != IZKFPEngXEvents_OnEnrollToFileEventHandler2));
            }
        }

        /// <summary>
        /// 攝像頭Active時，有手指觸摸後事件
        /// </summary>
        public event System.EventHandler OnFingerTouching
        {
            // Lock-free add for a plain EventHandler event. This event is the DefaultEvent, so the
            // designer wires a double-click to it.
            add
            {
                System.EventHandler System_EventHandler3 = OnOnFingerTouchingEvent;
                System.EventHandler System_EventHandler2;
                do
                {
                    System_EventHandler2 = System_EventHandler3;
                    System_EventHandler3 = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref OnOnFingerTouchingEvent, ((System.EventHandler)(System.Delegate.Combine(System_EventHandler2, value))), System_EventHandler2);
                }
                while ((System_EventHandler3 != System_EventHandler2));
            }
            // Lock-free removal of a touching handler.
            remove
            {
                System.EventHandler System_EventHandler3 = OnOnFingerTouchingEvent;
                System.EventHandler System_EventHandler2;
                do
                {
                    System_EventHandler2 = System_EventHandler3;
                    System_EventHandler3 = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref OnOnFingerTouchingEvent, ((System.EventHandler)(System.Delegate.Remove(System_EventHandler2, value))), System_EventHandler2);
                }
                while ((System_EventHandler3 != System_EventHandler2));
            }
        }

        /// <summary>
        /// 攝像頭Active時，有手指離開後事件
        /// </summary>
        public event System.EventHandler OnFingerLeaving
        {
            // Lock-free add for the leaving event, which is independent of the touching event's
            // list.
            add
            {
                System.EventHandler System_EventHandler3 = OnOnFingerLeavingEvent;
                System.EventHandler System_EventHandler2;
                do
                {
                    System_EventHandler2 = System_EventHandler3;
                    System_EventHandler3 = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref OnOnFingerLeavingEvent, ((System.EventHandler)(System.Delegate.Combine(System_EventHandler2, value))), System_EventHandler2);
                }
                while ((System_EventHandler3 != System_EventHandler2));
            }
            // Lock-free removal of a leaving handler.
            remove
            {
                System.EventHandler System_EventHandler3 = OnOnFingerLeavingEvent;
                System.EventHandler System_EventHandler2;
                do
                {
                    System_EventHandler2 = System_EventHandler3;
                    System_EventHandler3 = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref OnOnFingerLeavingEvent, ((System.EventHandler)(System.Delegate.Remove(System_EventHandler2, value))), System_EventHandler2);
                }
                while ((System_EventHandler3 != System_EventHandler2));
            }
        }

        /// <summary>
        /// The bitmap handle and all coordinates are 32-bit ints, so a caller holding an IntPtr
        /// must convert it before calling. The rectangle corners and dPI reach the control
        /// unchanged.
        /// </summary>
        public virtual bool AddBitmap(int bitmapHandle, int validRectX1, int validRectY1, int validRectX2, int validRectY2, int dPI)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("AddBitmap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The bool result is returned to the caller exactly as the control gives it.
            bool _retVal = this.ocx.AddBitmap(bitmapHandle, validRectX1, validRectY1, validRectX2, validRectY2, dPI);
            return _retVal;
        }

        /// <summary>
        /// Forwards the flag and returns nothing, so the caller gets no confirmation that the
        /// setting took effect.
        /// </summary>
        public virtual void UsingXTFTemplate(bool aDoUsingXTFTemplate)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("UsingXTFTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UsingXTFTemplate(aDoUsingXTFTemplate);
        }

        /// <summary>
        /// iResult is a ref object, so the control may replace the caller's variable with any
        /// VARIANT. Both it and the int return come back unchanged.
        /// </summary>
        public virtual int ExtractImageFromURU4000(string aOriImageBuf, int size, bool aAutoIdentify, ref object iResult)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("ExtractImageFromURU4000", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.ExtractImageFromURU4000(aOriImageBuf, size, aAutoIdentify, ref iResult);
            return _retVal;
        }

        /// <summary>
        /// Takes and returns object, marshalled as a VARIANT. The wrapper checks the type of
        /// neither.
        /// </summary>
        public virtual object ConvertToBiokey(object oriTemplate)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("ConvertToBiokey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object _retVal = this.ocx.ConvertToBiokey(oriTemplate);
            return _retVal;
        }

        /// <summary>
        /// aDest is ref, so the string the control writes replaces the caller's variable. The bool
        /// return is passed back as is.
        /// </summary>
        public virtual bool GenRegTemplateAsStringFromFile(string aImageFileName, int aDPI, ref string aDest)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("GenRegTemplateAsStringFromFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.GenRegTemplateAsStringFromFile(aImageFileName, aDPI, ref aDest);
            return _retVal;
        }

        /// <summary>
        /// Same shape as GenRegTemplateAsStringFromFile: the file name and DPI go in, the string
        /// comes back through aDest, and a bool is returned.
        /// </summary>
        public virtual bool GenVerTemplateAsStringFromFile(string aImageFileName, int aDPI, ref string aDest)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("GenVerTemplateAsStringFromFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.GenVerTemplateAsStringFromFile(aImageFileName, aDPI, ref aDest);
            return _retVal;
        }

        /// <summary>
        /// Same signature pattern as ExtractImageFromURU4000 but with a string input parameter.
        /// iResult may be overwritten by the control.
        /// </summary>
        public virtual int ExtractImageFromURU(string aOriImageStr, int size, bool aAutoIdentify, ref object iResult)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("ExtractImageFromURU", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.ExtractImageFromURU(aOriImageStr, size, aAutoIdentify, ref iResult);
            return _retVal;
        }

        /// <summary>
        /// aTemplate is ref, so the control may hand back a different object. Callers should use
        /// the variable's value after the call.
        /// </summary>
        public virtual int SetTemplateLen(ref object aTemplate, int aLen)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("SetTemplateLen", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.SetTemplateLen(ref aTemplate, aLen);
            return _retVal;
        }

        /// <summary>
        /// aCode and aValue are forwarded without interpretation, and the int result comes back
        /// unchanged.
        /// </summary>
        public virtual int ControlSensor(int aCode, int aValue)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("ControlSensor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.ControlSensor(aCode, aValue);
            return _retVal;
        }

        /// <summary>
        /// Like the other Extract methods, except the input image is an object rather than a
        /// string. iResult is written back through ref.
        /// </summary>
        public virtual int ExtractImageFromTerminal(object aOriImage, int size, bool aAutoIdentify, ref object iResult)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("ExtractImageFromTerminal", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.ExtractImageFromTerminal(aOriImage, size, aAutoIdentify, ref iResult);
            return _retVal;
        }

        /// <summary>
        /// regTemplate and aRegFeatureChanged are both ref, so the control can write into either;
        /// verTemplate is passed by value.
        /// </summary>
        public virtual bool VerFinger(ref object regTemplate, object verTemplate, bool aDoLearning, ref bool aRegFeatureChanged)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("VerFinger", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.VerFinger(ref regTemplate, verTemplate, aDoLearning, ref aRegFeatureChanged);
            return _retVal;
        }

        /// <summary>
        /// Reads the registered side from a file path and the verification side from an object.
        /// aRegFeatureChanged is written back through ref.
        /// </summary>
        public virtual bool VerRegFingerFile(string regTemplateFile, object verTemplate, bool aDoLearning, ref bool aRegFeatureChanged)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("VerRegFingerFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.VerRegFingerFile(regTemplateFile, verTemplate, aDoLearning, ref aRegFeatureChanged);
            return _retVal;
        }

        /// <summary>
        /// The device context is an int. The wrapper neither acquires nor releases it, so the
        /// caller must keep it valid for the duration of the call.
        /// </summary>
        public virtual void PrintImageAt(int hdc, int x, int y, int aWidth, int aHeight)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("PrintImageAt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PrintImageAt(hdc, x, y, aWidth, aHeight);
        }

        /// <summary>
        /// Like PrintImageAt with an extra bkColor passed as uint. The wrapper does no colour
        /// conversion.
        /// </summary>
        public virtual void PrintImageEllipseAt(int hdc, int x, int y, int aWidth, int aHeight, uint bkColor)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("PrintImageEllipseAt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PrintImageEllipseAt(hdc, x, y, aWidth, aHeight, bkColor);
        }

        /// <summary>
        /// 開始註冊指紋
        /// </summary>
        public virtual void BeginEnroll()
        {
            // BeginEnroll returns nothing. Any outcome reaches the application only through events
            // such as OnEnroll, and only if CreateSink connected the sink.
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("BeginEnroll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.BeginEnroll();
        }

        /// <summary>
        /// The template is an object passed through as a VARIANT. The bool result comes from the
        /// control.
        /// </summary>
        public virtual bool SaveTemplate(string fileName, object aTemplate)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("SaveTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.SaveTemplate(fileName, aTemplate);
            return _retVal;
        }

        /// <summary>
        /// Forwards only the file name and reports no status.
        /// </summary>
        public virtual void SaveBitmap(string fileName)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("SaveBitmap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SaveBitmap(fileName);
        }

        /// <summary>
        /// Forwards only the file name and reports no status, like SaveBitmap.
        /// </summary>
        public virtual void SaveJPG(string fileName)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("SaveJPG", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SaveJPG(fileName);
        }

        /// <summary>
        /// The int status from the control is returned unchanged. The wrapper does not throw on any
        /// particular value.
        /// </summary>
        public virtual int InitEngine()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("InitEngine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.InitEngine();
            return _retVal;
        }

        /// <summary>
        /// 取消註冊指紋
        /// </summary>
        public virtual void CancelEnroll()
        {
            // Returns nothing, so the caller cannot tell from this call whether an enrollment was
            // in progress.
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("CancelEnroll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CancelEnroll();
        }

        /// <summary>
        /// The wrapper keeps no record of values it returns. Every fpcHandle passed to the cache
        /// methods below comes from the caller.
        /// </summary>
        public virtual int CreateFPCacheDB()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("CreateFPCacheDB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.CreateFPCacheDB();
            return _retVal;
        }

        /// <summary>
        /// The wrapper does not track which values are live. Passing the same fpcHandle twice
        /// reaches the control twice.
        /// </summary>
        public virtual void FreeFPCacheDB(int fpcHandle)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("FreeFPCacheDB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FreeFPCacheDB(fpcHandle);
        }

        /// <summary>
        /// fPID and the template object are forwarded unchanged. The wrapper does not detect
        /// duplicate IDs.
        /// </summary>
        public virtual int AddRegTemplateToFPCacheDB(int fpcHandle, int fPID, object pRegTemplate)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("AddRegTemplateToFPCacheDB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.AddRegTemplateToFPCacheDB(fpcHandle, fPID, pRegTemplate);
            return _retVal;
        }

        /// <summary>
        /// Forwards the handle and ID, and returns the control's int result.
        /// </summary>
        public virtual int RemoveRegTemplateFromFPCacheDB(int fpcHandle, int fPID)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("RemoveRegTemplateFromFPCacheDB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.RemoveRegTemplateFromFPCacheDB(fpcHandle, fPID);
            return _retVal;
        }

        /// <summary>
        /// Same as AddRegTemplateToFPCacheDB but takes a file path string instead of a template
        /// object.
        /// </summary>
        public virtual int AddRegTemplateFileToFPCacheDB(int fpcHandle, int fPID, string pRegTemplateFile)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("AddRegTemplateFileToFPCacheDB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.AddRegTemplateFileToFPCacheDB(fpcHandle, fPID, pRegTemplateFile);
            return _retVal;
        }

        /// <summary>
        /// Returns the control's bool directly.
        /// </summary>
        public virtual bool DongleIsExist()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("DongleIsExist", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.DongleIsExist();
            return _retVal;
        }

        /// <summary>
        /// Returns the control's int directly.
        /// </summary>
        public virtual int DongleUserID()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("DongleUserID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.DongleUserID();
            return _retVal;
        }

        /// <summary>
        /// All five ints are ref, so the control may overwrite any of the caller's variables.
        /// </summary>
        public virtual bool DongleSeed(ref int lp2, ref int p1, ref int p2, ref int p3, ref int p4)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("DongleSeed", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.DongleSeed(ref lp2, ref p1, ref p2, ref p3, ref p4);
            return _retVal;
        }

        /// <summary>
        /// p1, p2 and buf are all ref, so the control may change the two ints and replace the
        /// buffer object.
        /// </summary>
        public virtual bool DongleMemRead(ref int p1, ref int p2, ref object buf)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("DongleMemRead", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.DongleMemRead(ref p1, ref p2, ref buf);
            return _retVal;
        }

        /// <summary>
        /// Same ref signature as DongleMemRead, so the caller's variables may change after the
        /// call.
        /// </summary>
        public virtual bool DongleMemWrite(ref int p1, ref int p2, ref object buf)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("DongleMemWrite", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.DongleMemWrite(ref p1, ref p2, ref buf);
            return _retVal;
        }

        /// <summary>
        /// Both templates are given as file paths. aRegFeatureChanged comes back through ref.
        /// </summary>
        public virtual bool VerFingerFromFile(string regTemplateFile, string verTemplateFile, bool aDoLearning, ref bool aRegFeatureChanged)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("VerFingerFromFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.VerFingerFromFile(regTemplateFile, verTemplateFile, aDoLearning, ref aRegFeatureChanged);
            return _retVal;
        }

        /// <summary>
        /// Returns whatever object the control produces, possibly null. The wrapper does not check
        /// it.
        /// </summary>
        public virtual object GetTemplate()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("GetTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object _retVal = this.ocx.GetTemplate();
            return _retVal;
        }

        /// <summary>
        /// aFingerImage is ref, so its contents after the call are whatever the control wrote.
        /// </summary>
        public virtual bool GetFingerImage(ref object aFingerImage)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("GetFingerImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.GetFingerImage(ref aFingerImage);
            return _retVal;
        }

        /// <summary>
        /// The template object goes in as a VARIANT, and the bool result comes back unchanged.
        /// </summary>
        public virtual bool IsOneToOneTemplate(object aTemplate)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("IsOneToOneTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.IsOneToOneTemplate(aTemplate);
            return _retVal;
        }

        /// <summary>
        /// aTemplate is ref and may be replaced. Nothing is returned.
        /// </summary>
        public virtual void ModifyTemplate(ref object aTemplate, bool aOneToOne)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("ModifyTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ModifyTemplate(ref aTemplate, aOneToOne);
        }

        /// <summary>
        /// Takes no arguments and reports nothing back.
        /// </summary>
        public virtual void FlushFPImages()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("FlushFPImages", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FlushFPImages();
        }

        /// <summary>
        /// The decoded result comes back through the ref aDest, and success is reported by the
        /// bool.
        /// </summary>
        public virtual bool DecodeTemplate(string aSour, ref object aDest)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("DecodeTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.DecodeTemplate(aSour, ref aDest);
            return _retVal;
        }

        /// <summary>
        /// The encoded string comes back through the ref aDest, and success is reported by the
        /// bool.
        /// </summary>
        public virtual bool EncodeTemplate(object aSour, ref string aDest)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("EncodeTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.EncodeTemplate(aSour, ref aDest);
            return _retVal;
        }

        /// <summary>
        /// Returns nothing. Results reach subscribers only through the connected event sink.
        /// </summary>
        public virtual void BeginCapture()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("BeginCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.BeginCapture();
        }

        /// <summary>
        /// Forwards the cancel with no status.
        /// </summary>
        public virtual void CancelCapture()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("CancelCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CancelCapture();
        }

        /// <summary>
        /// Forwards the shutdown. The wrapper keeps ocx afterwards, so later calls still reach the
        /// control.
        /// </summary>
        public virtual void EndEngine()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("EndEngine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EndEngine();
        }

        /// <summary>
        /// Returns the decoded object directly instead of through a ref parameter, and reports no
        /// separate success flag.
        /// </summary>
        public virtual object DecodeTemplate1(string aSour)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("DecodeTemplate1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object _retVal = this.ocx.DecodeTemplate1(aSour);
            return _retVal;
        }

        /// <summary>
        /// Returns the encoded string directly instead of through a ref parameter.
        /// </summary>
        public virtual string EncodeTemplate1(object aSour)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("EncodeTemplate1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string _retVal = this.ocx.EncodeTemplate1(aSour);
            return _retVal;
        }

        /// <summary>
        /// Like AddRegTemplateToFPCacheDB but takes the template as a string.
        /// </summary>
        public virtual int AddRegTemplateStrToFPCacheDB(int fpcHandle, int fPID, string aRegTemplateStr)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("AddRegTemplateStrToFPCacheDB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.AddRegTemplateStrToFPCacheDB(fpcHandle, fPID, aRegTemplateStr);
            return _retVal;
        }

        /// <summary>
        /// regTemplateStr and aRegFeatureChanged are ref, so the control may write back into both.
        /// </summary>
        public virtual bool VerFingerFromStr(ref string regTemplateStr, string verTemplateStr, bool aDoLearning, ref bool aRegFeatureChanged)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("VerFingerFromStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.VerFingerFromStr(ref regTemplateStr, verTemplateStr, aDoLearning, ref aRegFeatureChanged);
            return _retVal;
        }

        /// <summary>
        /// Returns the control's string unchanged, which may be null or empty.
        /// </summary>
        public virtual string GetTemplateAsString()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("GetTemplateAsString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string _retVal = this.ocx.GetTemplateAsString();
            return _retVal;
        }

        /// <summary>
        /// String version of IsOneToOneTemplate, forwarded unchanged.
        /// </summary>
        public virtual bool IsOneToOneTemplateStr(string aTemplate)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("IsOneToOneTemplateStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.IsOneToOneTemplateStr(aTemplate);
            return _retVal;
        }

        /// <summary>
        /// aTemplate is ref, so the caller's string may be replaced.
        /// </summary>
        public virtual void ModifyTemplateStr(ref string aTemplate, bool aOneToOne)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("ModifyTemplateStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ModifyTemplateStr(ref aTemplate, aOneToOne);
        }

        /// <summary>
        /// Forwards the file name and template string, with no status returned.
        /// </summary>
        public virtual void SaveTemplateStr(string fileName, string aTemplateStr)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("SaveTemplateStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SaveTemplateStr(fileName, aTemplateStr);
        }

        /// <summary>
        /// Both counts come back only through the ref parameters; the method itself returns
        /// nothing.
        /// </summary>
        public virtual void GetTemplateCount(int aFPHandle, ref int aOneToOneCnt, ref int aTotalCnt)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("GetTemplateCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetTemplateCount(aFPHandle, ref aOneToOneCnt, ref aTotalCnt);
        }

        /// <summary>
        /// score and processedFPNumber are ref: the caller's values go in and the control's values
        /// come back. The int result is returned unchanged.
        /// </summary>
        public virtual int IdentificationInFPCacheDB(int fpcHandle, object pVerTemplate, ref int score, ref int processedFPNumber)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("IdentificationInFPCacheDB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.IdentificationInFPCacheDB(fpcHandle, pVerTemplate, ref score, ref processedFPNumber);
            return _retVal;
        }

        /// <summary>
        /// Same as IdentificationInFPCacheDB but reads the verification template from a file path.
        /// </summary>
        public virtual int IdentificationFromFileInFPCacheDB(int fpcHandle, string pVerTemplateFile, ref int score, ref int processedFPNumber)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("IdentificationFromFileInFPCacheDB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.IdentificationFromFileInFPCacheDB(fpcHandle, pVerTemplateFile, ref score, ref processedFPNumber);
            return _retVal;
        }

        /// <summary>
        /// Same as IdentificationInFPCacheDB but takes the verification template as a string.
        /// </summary>
        public virtual int IdentificationFromStrInFPCacheDB(int fpcHandle, string aVerTemplateStr, ref int score, ref int processedFPNumber)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("IdentificationFromStrInFPCacheDB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.IdentificationFromStrInFPCacheDB(fpcHandle, aVerTemplateStr, ref score, ref processedFPNumber);
            return _retVal;
        }

        /// <summary>
        /// Forwards the flag, handle and score together in one call. The wrapper stores none of
        /// them.
        /// </summary>
        public virtual void SetAutoIdentifyPara(bool aAutoIdentify, int aCacheDBHandle, int aScore)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("SetAutoIdentifyPara", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAutoIdentifyPara(aAutoIdentify, aCacheDBHandle, aScore);
        }

        /// <summary>
        /// Forwards the bool and returns nothing.
        /// </summary>
        public virtual void SetImageDirection(bool aIsImageChange)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("SetImageDirection", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetImageDirection(aIsImageChange);
        }

        /// <summary>
        /// File-path version of IsOneToOneTemplate.
        /// </summary>
        public virtual bool IsOneToOneTemplateFile(string aTemplateFileName)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("IsOneToOneTemplateFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.IsOneToOneTemplateFile(aTemplateFileName);
            return _retVal;
        }

        /// <summary>
        /// File-path version of ModifyTemplate. It returns nothing, so the caller cannot tell from
        /// this call whether the file changed.
        /// </summary>
        public virtual void ModifyTemplateFile(string aTemplateFileName, bool aOneToOne)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("ModifyTemplateFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ModifyTemplateFile(aTemplateFileName, aOneToOne);
        }

        /// <summary>
        /// Returns the control's object, possibly null.
        /// </summary>
        public virtual object GetVerTemplate()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("GetVerTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object _retVal = this.ocx.GetVerTemplate();
            return _retVal;
        }

        /// <summary>
        /// Returns the control's int unchanged.
        /// </summary>
        public virtual int GetVerScore()
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("GetVerScore", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _retVal = this.ocx.GetVerScore();
            return _retVal;
        }

        /// <summary>
        /// Forwards the path and DPI, and returns the control's bool.
        /// </summary>
        public virtual bool AddImageFile(string aFileName, int aDPI)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("AddImageFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool _retVal = this.ocx.AddImageFile(aFileName, aDPI);
            return _retVal;
        }

        /// <summary>
        /// aDoLearning is an int here, whereas the verify methods take a bool of the same name.
        /// </summary>
        public virtual void SetOneToOnePara(int aDoLearning, int aMatchSecurity)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("SetOneToOnePara", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetOneToOnePara(aDoLearning, aMatchSecurity);
        }

        /// <summary>
        /// Takes a string and returns an object. The wrapper performs no conversion between them.
        /// </summary>
        public virtual object CompressTemplate(string aTemplate)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("CompressTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object _retVal = this.ocx.CompressTemplate(aTemplate);
            return _retVal;
        }

        /// <summary>
        /// Object in, object out, both passed as VARIANTs without type checks.
        /// </summary>
        public virtual object ConvertAttTemplate(object aTemplate)
        {
            if ((this.ocx == null))
            {
                throw new InvalidActiveXStateException("ConvertAttTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object _retVal = this.ocx.ConvertAttTemplate(aTemplate);
            return _retVal;
        }

        /// <summary>
        /// Connects the event sink to the control. This uses ocx, so it only succeeds if
        /// AttachInterfaces has already stored the interface. Any failure, including a null ocx, is
        /// swallowed; the control then keeps working but no events are delivered.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster is created first because the cookie needs it as the sink object
                // to advise.
                this.eventMulticaster = new AxZKFPEngXEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ZKFPEngXControl.IZKFPEngXEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disconnects the sink. If CreateSink never set cookie, the resulting exception is
        /// absorbed, so detaching never propagates an error.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by AxHost to fetch typed interfaces from the created object. A failed cast is
        /// swallowed, leaving ocx null, so every member then throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the underlying COM object, and the cast to IZKFPEngX throws if
                // the object does not implement that interface.
                this.ocx = ((ZKFPEngXControl.IZKFPEngX)(this.GetOcx()));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can raise the event. It does nothing when no
        /// handler is attached.
        /// </summary>
        internal void RaiseOnOnFeatureInfo(object sender, IZKFPEngXEvents_OnFeatureInfoEvent e)
        {
            if ((this.OnOnFeatureInfoEvent != null))
            {
                this.OnOnFeatureInfoEvent(sender, e);
            }
        }

        /// <summary>
        /// Invokes the OnImageReceived list with the given sender and arguments, and skips the call
        /// when the list is empty.
        /// </summary>
        internal void RaiseOnOnImageReceived(object sender, IZKFPEngXEvents_OnImageReceivedEvent e)
        {
            if ((this.OnOnImageReceivedEvent != null))
            {
                this.OnOnImageReceivedEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises OnEnroll to all handlers in list order. If a handler throws, the exception
        /// propagates and the handlers after it are not called.
        /// </summary>
        internal void RaiseOnOnEnroll(object sender, IZKFPEngXEvents_OnEnrollEvent e)
        {
            if ((this.OnOnEnrollEvent != null))
            {
                this.OnOnEnrollEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises OnCapture. The sender is passed through as given rather than replaced with this
        /// control.
        /// </summary>
        internal void RaiseOnOnCapture(object sender, IZKFPEngXEvents_OnCaptureEvent e)
        {
            if ((this.OnOnCaptureEvent != null))
            {
                this.OnOnCaptureEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises OnCaptureToFile, and does nothing when no handler is attached.
        /// </summary>
        internal void RaiseOnOnCaptureToFile(object sender, IZKFPEngXEvents_OnCaptureToFileEvent e)
        {
            if ((this.OnOnCaptureToFileEvent != null))
            {
                this.OnOnCaptureToFileEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises OnEnrollToFile, and does nothing when no handler is attached.
        /// </summary>
        internal void RaiseOnOnEnrollToFile(object sender, IZKFPEngXEvents_OnEnrollToFileEvent e)
        {
            if ((this.OnOnEnrollToFileEvent != null))
            {
                this.OnOnEnrollToFileEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises OnFingerTouching with the EventArgs it receives.
        /// </summary>
        internal void RaiseOnOnFingerTouching(object sender, System.EventArgs e)
        {
            if ((this.OnOnFingerTouchingEvent != null))
            {
                this.OnOnFingerTouchingEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises OnFingerLeaving with the EventArgs it receives, and skips the call when the list
        /// is null.
        /// </summary>
        internal void RaiseOnOnFingerLeaving(object sender, System.EventArgs e)
        {
            if ((this.OnOnFingerLeavingEvent != null))
            {
                this.OnOnFingerLeavingEvent(sender, e);
            }
        }
    }
}
#pragma warning restore 1591
