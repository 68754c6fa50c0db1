/*
 * Turns fingerprint engine callbacks into .NET events. AxZKFPEngXEventMulticaster implements the
 * engine's IZKFPEngXEvents callback interface. Each callback packs its arguments into a small
 * event-data object, or a plain EventArgs when there are none. It then passes that object to a
 * RaiseOnOn method on the owning AxZKFPEngX, with that owner as the sender. The delegates at the
 * end give the handler signature for each event-data type.
 */
namespace AxZKFPEngXControl
{
    using System;
    using System.Runtime.InteropServices;
    using ZKFPEngXControl;

    /// <summary>
    /// Carries the quality value reported with a feature-info callback; handlers only read it.
    /// </summary>
    public class IZKFPEngXEvents_OnFeatureInfoEvent
    {
        public int aQuality;
        public IZKFPEngXEvents_OnFeatureInfoEvent(int aQuality)
        {
            this.aQuality = aQuality;
        }
    }

    /// <summary>
    /// The only event-data type whose field flows back to the engine, because OnImageReceived
    /// copies aImageValid out again after the handlers run.
    /// </summary>
    public class IZKFPEngXEvents_OnImageReceivedEvent
    {
        public bool aImageValid;
        public IZKFPEngXEvents_OnImageReceivedEvent(bool aImageValid)
        {
            this.aImageValid = aImageValid;
        }
    }

    /// <summary>
    /// Holds the enroll result and the template object exactly as the engine passed them; nothing
    /// here checks or copies the template.
    /// </summary>
    public class IZKFPEngXEvents_OnEnrollEvent
    {
        public bool actionResult;
        public object aTemplate;
        public IZKFPEngXEvents_OnEnrollEvent(bool actionResult, object aTemplate)
        {
            this.actionResult = actionResult;
            this.aTemplate = aTemplate;
        }
    }

    public class IZKFPEngXEvents_OnCaptureEvent
    {
        public bool actionResult;
        public object aTemplate;
        public IZKFPEngXEvents_OnCaptureEvent(bool actionResult, object aTemplate)
        {
            this.actionResult = actionResult;
            this.aTemplate = aTemplate;
        }
    }

    public class IZKFPEngXEvents_OnCaptureToFileEvent
    {
        public bool actionResult;
        public IZKFPEngXEvents_OnCaptureToFileEvent(bool actionResult)
        {
            this.actionResult = actionResult;
        }
    }

    public class IZKFPEngXEvents_OnEnrollToFileEvent
    {
        public bool actionResult;
        public IZKFPEngXEvents_OnEnrollToFileEvent(bool actionResult)
        {
            this.actionResult = actionResult;
        }
    }

    /// <summary>
    /// With ClassInterfaceType.None, COM sees no generated class interface, only the implemented
    /// IZKFPEngXEvents, so the engine must call through that interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxZKFPEngXEventMulticaster : IZKFPEngXEvents
    {
        /// <summary>
        /// Set once in the constructor and used as both target and sender for every callback; if it
        /// is null, the first callback throws NullReferenceException.
        /// </summary>
        private AxZKFPEngX parent;

        public AxZKFPEngXEventMulticaster(AxZKFPEngX parent)
        {
            this.parent = parent;
        }

        public virtual void OnFeatureInfo(int aQuality)
        {
            IZKFPEngXEvents_OnFeatureInfoEvent e = new IZKFPEngXEvents_OnFeatureInfoEvent(aQuality);
            parent.RaiseOnOnFeatureInfo(parent, e);
        }

        /// <summary>
        /// Handlers run before the copy-back. For example, if the engine passes true and a handler
        /// sets e.aImageValid to false, the engine receives false through the ref parameter.
        /// </summary>
        public virtual void OnImageReceived(ref bool aImageValid)
        {
            IZKFPEngXEvents_OnImageReceivedEvent e = new IZKFPEngXEvents_OnImageReceivedEvent(aImageValid);
            parent.RaiseOnOnImageReceived(parent, e);
            aImageValid = e.aImageValid;
        }

        public virtual void OnEnroll(bool actionResult, object aTemplate)
        {
            IZKFPEngXEvents_OnEnrollEvent e = new IZKFPEngXEvents_OnEnrollEvent(actionResult, aTemplate);
            parent.RaiseOnOnEnroll(parent, e);
        }

        public virtual void OnCapture(bool actionResult, object aTemplate)
        {
            IZKFPEngXEvents_OnCaptureEvent e = new IZKFPEngXEvents_OnCaptureEvent(actionResult, aTemplate);
            parent.RaiseOnOnCapture(parent, e);
        }

        public virtual void OnCaptureToFile(bool actionResult)
        {
            IZKFPEngXEvents_OnCaptureToFileEvent e = new IZKFPEngXEvents_OnCaptureToFileEvent(actionResult);
            parent.RaiseOnOnCaptureToFile(parent, e);
        }

        public virtual void OnEnrollToFile(bool actionResult)
        {
            IZKFPEngXEvents_OnEnrollToFileEvent e = new IZKFPEngXEvents_OnEnrollToFileEvent(actionResult);
            parent.RaiseOnOnEnrollToFile(parent, e);
        }

        /// <summary>
        /// The finger touch and leave callbacks have no payload, so a fresh EventArgs is built for
        /// each call.
        /// </summary>
        public virtual void OnFingerTouching()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnFingerTouching(parent, e);
        }

        public virtual void OnFingerLeaving()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnFingerLeaving(parent, e);
        }
    }

    /// <summary>
    /// In each handler, sender is the parent AxZKFPEngX, not the multicaster.
    /// </summary>
    public delegate void IZKFPEngXEvents_OnFeatureInfoEventHandler(object sender, IZKFPEngXEvents_OnFeatureInfoEvent e);
    public delegate void IZKFPEngXEvents_OnImageReceivedEventHandler(object sender, IZKFPEngXEvents_OnImageReceivedEvent e);
    public delegate void IZKFPEngXEvents_OnEnrollEventHandler(object sender, IZKFPEngXEvents_OnEnrollEvent e);
    public delegate void IZKFPEngXEvents_OnCaptureEventHandler(object sender, IZKFPEngXEvents_OnCaptureEvent e);
    public delegate void IZKFPEngXEvents_OnCaptureToFileEventHandler(object sender, IZKFPEngXEvents_OnCaptureToFileEvent e);
    public delegate void IZKFPEngXEvents_OnEnrollToFileEventHandler(object sender, IZKFPEngXEvents_OnEnrollToFileEvent e);
}
