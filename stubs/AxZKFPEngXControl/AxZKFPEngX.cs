// Stand-in for the fingerprint reader's ActiveX control AxZKFPEngXControl.AxZKFPEngX (a device, not rebuilt; Mono hosts
// no ActiveX). A plain control with the members the suite calls: no sensor is attached, so the engine does not start
// (InitEngine answers non-zero, EngineValid is false), no enrolment begins, and no finger, image or template is ever
// reported.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxZKFPEngXControl
{
    [DefaultEvent("OnFingerTouching")]
    public class AxZKFPEngX : Control, ISupportInitialize
    {
        /// <summary>What InitEngine answers when no sensor is attached; 0 would mean started.</summary>
        private const int NoSensor = 1;

        public event IZKFPEngXEvents_OnFeatureInfoEventHandler OnFeatureInfo;
        public event IZKFPEngXEvents_OnImageReceivedEventHandler OnImageReceived;
        public event IZKFPEngXEvents_OnEnrollEventHandler OnEnroll;
        public event IZKFPEngXEvents_OnCaptureEventHandler OnCapture;
        public event IZKFPEngXEvents_OnCaptureToFileEventHandler OnCaptureToFile;
        public event IZKFPEngXEvents_OnEnrollToFileEventHandler OnEnrollToFile;
        public event EventHandler OnFingerTouching;
        public event EventHandler OnFingerLeaving;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        public virtual string FPEngineVersion { get; set; } = string.Empty;
        public virtual int SensorIndex { get; set; }
        public virtual int SensorCount => 0;
        public virtual int EnrollCount { get; set; }
        public virtual int EnrollIndex => 0;
        public virtual bool EngineValid => false;
        public virtual bool IsRegister => false;

        public virtual int InitEngine() => SensorCount > SensorIndex ? 0 : NoSensor;
        public virtual void EndEngine() { }
        public virtual void BeginEnroll() { }
        public virtual void CancelEnroll() { }

        /// <summary>No cache is made while the engine is not started.</summary>
        public virtual int CreateFPCacheDB() => 0;

        public virtual int AddRegTemplateToFPCacheDB(int fpcHandle, int fPID, object pRegTemplate) => 0;

        /// <summary>A template the engine handed out is a byte array; it is written as Base64 text.</summary>
        public virtual bool EncodeTemplate(object aSour, ref string aDest)
        {
            if (!(aSour is byte[] template)) return false;
            aDest = Convert.ToBase64String(template);
            return true;
        }

        /// <summary>No enrolment ends here, so there is no template to give.</summary>
        public virtual string GetTemplateAsString() => string.Empty;

        /// <summary>No image was captured, so no file is written.</summary>
        public virtual void SaveJPG(string fileName) { }

        public virtual void SaveBitmap(string fileName) { }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal void RaiseOnOnFeatureInfo(object sender, IZKFPEngXEvents_OnFeatureInfoEvent e) => OnFeatureInfo?.Invoke(sender, e);
        internal void RaiseOnOnImageReceived(object sender, IZKFPEngXEvents_OnImageReceivedEvent e) => OnImageReceived?.Invoke(sender, e);
        internal void RaiseOnOnEnroll(object sender, IZKFPEngXEvents_OnEnrollEvent e) => OnEnroll?.Invoke(sender, e);
        internal void RaiseOnOnCapture(object sender, IZKFPEngXEvents_OnCaptureEvent e) => OnCapture?.Invoke(sender, e);
        internal void RaiseOnOnCaptureToFile(object sender, IZKFPEngXEvents_OnCaptureToFileEvent e) => OnCaptureToFile?.Invoke(sender, e);
        internal void RaiseOnOnEnrollToFile(object sender, IZKFPEngXEvents_OnEnrollToFileEvent e) => OnEnrollToFile?.Invoke(sender, e);
        internal void RaiseOnOnFingerTouching(object sender, EventArgs e) => OnFingerTouching?.Invoke(sender, e);
        internal void RaiseOnOnFingerLeaving(object sender, EventArgs e) => OnFingerLeaving?.Invoke(sender, e);
    }
}
