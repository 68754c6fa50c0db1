/*
 * A DateUpDown subclass that adds nothing and keeps base construction unchanged.
 */
using DrasaNix;

namespace DrasaNix
{
    class chungiUpDown : DateUpDown
    {
        public chungiUpDown()
            : base()
        {
        }
    }
}
