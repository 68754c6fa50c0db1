// Stand-in for libzkfpcsharp's zkfperrdef: the result code the suite compares with.
namespace libzkfpcsharp
{
    public class zkfperrdef
    {
        public const int ZKFP_ERR_OK = zkfp.ZKFP_ERR_OK;
    }
}
