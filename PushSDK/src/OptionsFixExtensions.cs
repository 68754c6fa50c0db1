/*
 * Corrects a device's reported options before they are stored. Fix finds the platform and device
 * options, derives the concrete model and family, and stops unless both options are found, the
 * device name is valid and the model is approved. FixSupports then picks a per-model correction
 * from the family, either the one passed in or the model's own. The only correction present turns
 * off face and visible-light face options on the SC800 in the H1000 family.
 */
using CommonData.Devices;
using ExtensionMethods;
using PushSDK.Homologation;

namespace PushSDK
{
    internal static class OptionsFixExtensions
    {
        internal static void Fix(this Options options)
        {
            if (!options.FoundPlatformAndDeviceOptions(out Option platformOption, out Option deviceOption))
                return;

            if (!deviceOption.IsValidDeviceName(out string concretePlatform))
                return;

            // The family stays null when there is no platform option, so FixSupports falls back to
            // the model's own family.
            CloudDeviceFamily? family = platformOption == null ? (CloudDeviceFamily?)null : platformOption.Value.AsSpecificPlatform();
            CloudDeviceModel model = concretePlatform.AsSpecificModel(platformOption?.Value);

            if (!model.IsApproved())
                return;

            options.FixSupports(model, concretePlatform, family, platformOption?.Value);
        }

        internal static void FixSupports(this Options options, CloudDeviceModel model, string concreteModel, CloudDeviceFamily? family = null, string concretePlatform = null)
        {
            // Only the H1000 family with the SC800 model reaches a correction; every other family
            // or model leaves the options untouched.
            switch (family ?? model.Family())
            {
                case CloudDeviceFamily.H1000:
                    switch (model)
                    {
                        case CloudDeviceModel.SC800:
                            options.FixSupportsZMMSC800();
                            break;
                    }
                    break;
            }
        }
        // ZMM-SC800 is an exception where several models share the same family,
        // and the official firmwares use the same OEM to load several platforms. So we must override SDK settings here.
        internal static void FixSupportsZMMSC800(this Options options)
        {
            // Supports are read before any change, so each option is cleared only if the device
            // currently reports that feature as on; the new value is the string form of false.
            var supports = options.GetSupports(options.DeviceSN);

            // Specifically disable "Face function" and "VL face", if set at 1.
            if (supports.Face)
                options.SafeApplyAction(
                    option => option.Type.Equals(OptionType.FaceFunction),
                    option => option.Value = false.ToStringExt());

            if (supports.VisibleLightFace)
                options.SafeApplyAction(
                    option => option.Type.Equals(OptionType.VisiblelightFunction),
                    option => option.Value = false.ToStringExt());
        }
    }
}
