/*
 * Plain data holder for an id, a success flag and an address.
 */
namespace lorveno.Services
{
    public class PolicyResult
    {
        public string id { get; set; }
        public bool success { get; set; }
        public string address { get; set; }
    }
}
