/*
 * Declares one yes-or-no check of an app key and token.
 */
namespace lorveno.Services
{
    public interface ICustomAuthenticationManager
    {
        bool Authenticate(string appKey, string token);
    }
}
