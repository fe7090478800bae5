/*
 * Data holder with one CrossCustomerExceptions string and an empty constructor.
 */
using Newtonsoft.Json;
using System.IdentityModel.Tokens.Jwt;

namespace lorveno.Services
{
    class UserDataClaim
    {
        public string CrossCustomerExceptions { get; set; }
        public UserDataClaim()
        {
        }
    }
}
