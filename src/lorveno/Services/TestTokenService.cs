/*
 * Offers a static Authenticate entry point that creates a CustomAuthenticationManager and returns
 * its Authenticate result inside a MethodLoggerX scope. A static constructor gives
 * ValidateTokenURL a default endpoint.
 */
using PAClientShared;


namespace lorveno.Services
{
    public class TokenReturn
    {
        public string token;
        public string secret;
    }

    public static class TokenService
    {
        public static string ValidateTokenURL { get; set; }

        static TokenService()
        {
            // Runs once, before first use of the class; the public setter lets callers replace the
            // value afterwards.
            ValidateTokenURL = "https://tokens.auth.example/api/ValidateToken";
        }

        public static bool Authenticate(string appKey, string token)
        {
            using (MethodLoggerX.Log("TokenService.Authenticate"))
            {
                CustomAuthenticationManager cam = new CustomAuthenticationManager();
                return cam.Authenticate(appKey, token);
            }
        }

    }

}
