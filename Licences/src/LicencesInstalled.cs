using System.IO;

namespace Licences
{
    /// <summary>
    /// Which programs have a licence file on this machine.
    /// </summary>
    public static class LicencesInstalled
    {
        public static bool Enterprise
        {
            get { return File.Exists(new Licence(Apps.Enterprise).fileName); }
        }

        public static bool SmallBusiness
        {
            get { return File.Exists(new Licence(Apps.SmallBusiness).fileName); }
        }
    }
}
