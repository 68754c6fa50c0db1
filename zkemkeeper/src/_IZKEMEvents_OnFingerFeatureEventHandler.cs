/*
 * Delegate matching OnFingerFeature, which delivers one integer Score to subscribers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnFingerFeatureEventHandler([In] int Score);
}
