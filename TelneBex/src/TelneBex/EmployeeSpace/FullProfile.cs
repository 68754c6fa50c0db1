/*
 * Holds a profile's miscellaneous settings in one settable property.
 */
namespace TelneBex.EmployeeSpace
{
    public class FullProfile
    {
        public ProfileMiscellaneous Miscellaneous { get; set; }
    }
}
