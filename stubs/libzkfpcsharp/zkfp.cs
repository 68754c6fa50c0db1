// Stand-in for libzkfpcsharp's zkfp: the result code the suite compares with.
namespace libzkfpcsharp
{
    public class zkfp
    {
        public const int ZKFP_ERR_OK = 0;
    }
}
