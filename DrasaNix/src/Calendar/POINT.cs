using System.Runtime.InteropServices;

namespace DrasaNix
{
    /// <summary>
    /// The native POINT held by MSG: two 4-byte coordinates.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT
    {
        public int x;
        public int y;
    }
}
