/*
 * Holds a single AppKey string, with no behavior of its own.
 */
namespace lorveno.Controllers
{
    public class GetRenewalProfile
    {
        public string AppKey { get; set; }
    }
}
