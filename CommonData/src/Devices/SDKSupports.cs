/*
 * Records which biometric and credential features a device supports, as public mutable flags.
 * IsTransient is true while no flag is set. GetVersions and GetLimits write a ten-slot,
 * colon-separated MultiBio string in which unsupported kinds are forced to 0. ToInfoParams encodes
 * a subset of the flags as one concatenated string.
 */
using CommonData.PushSDK;
using ExtensionMethods;
using Shared.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonData.Devices
{
    public class SDKSupports
    {
        public SDKSupports()
        { }

        public SDKSupports(
            string dbId,
            string deviceSN,
            bool userPhoto,
            bool fingerprint,
            bool card,
            bool visibleLightFace,
            bool face,
            bool palmVein)
        {
            DbId = dbId;
            DeviceSN = deviceSN;
            UserPhoto = userPhoto;
            Fingerprint = fingerprint;
            Card = card;
            VisibleLightFace = visibleLightFace;
            Face = face;
            PalmVein = palmVein;
        }

        public string DbId;

        public string DeviceSN;

        public bool UserPhoto;

        public bool Fingerprint;

        public bool Card;

        public bool VisibleLightFace;

        public bool Face;

        public bool PalmVein;

        public bool IsTransient()
            => !UserPhoto
            && !Fingerprint
            && !Card
            && !VisibleLightFace
            && !Face
            && !PalmVein;

        /// <summary>
        /// Slot 1 holds fingerprint, slot 2 face, slot 8 palm vein and slot 9 visible light; the
        /// remaining slots are always 0. Each number is formatted with Version.VersionFormat. The
        /// string is returned through an implicit conversion to MultiBio.
        /// </summary>
        public MultiBio GetVersions(double fp, double fac, double pv, double vl)
        {
            fp = Fingerprint ? fp : 0;
            fac = Face ? fac : 0;
            pv = PalmVein ? pv : 0;
            vl = VisibleLightFace ? vl : 0;
            return $"MultiBioVersion=0:{fp.ToString(Version.VersionFormat)}:{fac.ToString(Version.VersionFormat)}:0:0:0:0:0:{pv.ToString(Version.VersionFormat)}:{vl.ToString(Version.VersionFormat)}";
        }

        /// <summary>
        /// Uses the same slot layout as GetVersions. For example, with only Fingerprint set,
        /// GetLimits(3000, 500, 100, 200) gives "MaxMultiBioDataCount=0:3000:0:0:0:0:0:0:0:0".
        /// </summary>
        public MultiBio GetLimits(int fp, int fac, int pv, int vl)
        {
            fp = Fingerprint ? fp : 0;
            fac = Face ? fac : 0;
            pv = PalmVein ? pv : 0;
            vl = VisibleLightFace ? vl : 0;
            return $"MaxMultiBioDataCount=0:{fp}:{fac}:0:0:0:0:0:{pv}:{vl}";
        }

        /// <summary>
        /// The flags go in as Fingerprint, Face, UserPhoto. When VisibleLightFace is set, a false
        /// flag and then the VisibleLightFace flag are added, giving five flags instead of three.
        /// Each flag is converted with ToStringExt and appended. Card and PalmVein are never
        /// included.
        /// </summary>
        public string ToInfoParams()
            => new List<bool> { Fingerprint, Face, UserPhoto}
            .Chain((l) => VisibleLightFace
                ? l.Concat(new bool[] { false, VisibleLightFace })
                : l)
            .Aggregate(string.Empty, (ac, flag) => ac + flag.ToStringExt());

        public override string ToString()
        {
            string userPhoto = UserPhoto.IfNullAndQuoted("UserPhoto");
            string fingerprint = Fingerprint.IfNullAndQuoted("Fingerprint");
            string card = Card.IfNullAndQuoted("Card");
            string visibleLightFace = VisibleLightFace.IfNullAndQuoted("VisibleLightFace");
            string face = Face.IfNullAndQuoted("Face");
            string palmVein = PalmVein.IfNullAndQuoted("PalmVein");
            return $"{userPhoto}{fingerprint}{card}{visibleLightFace}{face}{palmVein}";
        }
    }
}
