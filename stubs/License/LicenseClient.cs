// Stand-in for the licence server of the ServerCluster: it always refuses. No key, setting or date turns a
// licence on; the parts behind a licence check stay off.
namespace PELDEBEX.ServerCluster.License
{
    public static class LicenseClient
    {
        /// <summary>
        /// Asks the licence server whether the feature is licensed: always no.
        /// </summary>
        public static bool HasLicense(string feature)
        {
            return false;
        }
    }
}
