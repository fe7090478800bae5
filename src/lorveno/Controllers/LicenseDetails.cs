/*
 * Carries license state as returned by GetCircleAccessLicenseProfile: a loaded flag, message,
 * profile and days left.
 */
namespace lorveno.Controllers
{
    public class LicenseDetails
    {
        public bool Loaded { get; set; }
        public string Message { get; set; }
        public string Profile { get; set; }
        public int DaysLeft { get; set; }
    }
}
