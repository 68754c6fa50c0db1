/*
 * Kinds of factory; None is 0, the default, and ElsaFenEurope carries a label and a description.
 */
using System.ComponentModel;
using Shared.Common;

namespace CommonData.Devices
{
    public enum FactoryType
    {
        None,
        HeadQuarters = 1,
        [Label("ElsaFenEU"), Description("ZKTEU")]
        ElsaFenEurope = 2
    }
}
