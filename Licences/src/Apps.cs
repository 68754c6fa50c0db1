using System.Collections.Generic;

namespace Licences
{
    /// <summary>
    /// The programs that can be installed; Id keeps the number of Shared.Common.SoftwareType.
    /// </summary>
    public static class Apps
    {
        public static readonly App Enterprise = new App(2, "Enterprise", "Enterprise", "ZallaTec.exe", "Enterprise");
        public static readonly App SmallBusiness = new App(5, "Small Business", "SmallBusiness", "ZallaTec.exe", "SmallBusiness");

        public static readonly List<App> List = new List<App> { Enterprise, SmallBusiness };

        /// <summary>The program with this id, or null.</summary>
        public static App Get(int id)
        {
            return List.Find(app => app.Id == id);
        }
    }
}
