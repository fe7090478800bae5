/*
 * Authenticates each request for an ASP.NET Core scheme by checking headers in a fixed order. An
 * x-circle-appkey header is always required. The /v1/authorize path passes with that key alone.
 * Any other path needs an Authorization header of the form "bearer <token>" that
 * CustomAuthenticationManager.ValidateToken accepts. Success yields a ticket whose identity
 * carries the app key as a PrimaryGroupSid claim, plus the claims of the JwtSecurityToken cached
 * for that token in CustomAuthenticationManager.TokenObjects. Each failure returns
 * AuthenticateResult.Fail with a reason string.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Principal;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Security.Claims;
using PAClientShared;

namespace lorveno.Services
{

    /// <summary>
    /// Adds no settings to AuthenticationSchemeOptions; it only gives the handler its options type.
    /// </summary>
    public class BasicAuthenticationOptions : AuthenticationSchemeOptions
    {
    }

    public class CustomAuthenticationHandler : AuthenticationHandler<BasicAuthenticationOptions>
    {
        static PAClientShared.IPALog m_log;
        static PAClientShared.IPALog log
        {
            get
            {
                if (m_log == null)
                {
                    m_log = PAClientShared.Logging.GetClassLogger();
                }
                return m_log;
            }
        }

        private readonly ICustomAuthenticationManager customAuthenticationManager;

        public CustomAuthenticationHandler(
            IOptionsMonitor<BasicAuthenticationOptions> options,
            ILoggerFactory logger,
            UrlEncoder encoder,
            ISystemClock clock,
            ICustomAuthenticationManager customAuthenticationManager)
            : base(options, logger, encoder, clock)
        {
            // The remaining arguments go to AuthenticationHandler, which supplies Request, Scheme
            // and the options.
            this.customAuthenticationManager = customAuthenticationManager;
        }

        protected override async Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            if (!string.IsNullOrEmpty(Request.Path.Value))
            {
                log.Info("*****" + Request.Path.Value);
            }
            else
            {
                log.Info("*****.  NULL REQUEST.PATH.VALUE");
            }

            // the appKey must always be sent
            if (!Request.Headers.ContainsKey("x-circle-appkey"))
            {
                return AuthenticateResult.Fail("Unauthorized. Header x-circle-appkey is missing");
            }
            string appKey = (string)Request.Headers["x-circle-appkey"];

            // The match ignores case, so /V1/Authorize passes too, but /v1/authorize/ with a
            // trailing slash does not and falls through to the bearer checks.
            bool bIsAuthorizePath = Request.Path.Value.Equals("/v1/authorize", StringComparison.OrdinalIgnoreCase);
            if (bIsAuthorizePath)
            {
                // the only call allowed without Authorize is the AuthorizePath
                return CreateSuccessAuthenticateResult(appKey, null);
            }

            // no authorization header?   No access
            string authHeader = (string)Request.Headers["Authorization"];
            if (string.IsNullOrEmpty(authHeader))
            {
                return AuthenticateResult.Fail("Unauthorized - no Authorization header found.");
            }

            // now make sure it is bearer
            if (!authHeader.StartsWith("bearer", StringComparison.OrdinalIgnoreCase))
            {
                return AuthenticateResult.Fail("Unauthorized. Token doesn't start with bearer");
            }

            // It is -great- that it is bearer, now make sure it has at least some text after bearer
            string token = authHeader.Substring("bearer".Length, authHeader.Length - "bearer".Length).Trim();

            if (string.IsNullOrEmpty(token))
            {
                return AuthenticateResult.Fail("Unauthorized.  Token is empty");
            }

            // OK, so we have a token!   Make sure it is valid
            try
            {
                // The path is passed along with the app key and token, so validation can depend on
                // which route is being called.
                if (CustomAuthenticationManager.ValidateToken(appKey, token, Request.Path.Value))
                {
                    return CreateSuccessAuthenticateResult(appKey, token);
                }
                else
                {
                    return AuthenticateResult.Fail("Unauthorized.  Token is invalid");
                }
            }
            catch (Exception exc)
            {
                // A thrown validation error becomes a failed result carrying its message rather
                // than escaping the handler.
                return AuthenticateResult.Fail(exc.Message);
            }
        }

        AuthenticateResult CreateSuccessAuthenticateResult(string appKey, string Token)
        {
            List<Claim> claims = new List<Claim>{
                new Claim(ClaimTypes.PrimaryGroupSid,appKey),
                };

            // we have a token and may have additional claims, add.  If we don't have a token, there is no other claims
            if (Token != null)
            {
                JwtSecurityToken jwtSecurityToken;
                // A token that passed validation but has no cache entry still succeeds, with only
                // the app key claim.
                if (CustomAuthenticationManager.TokenObjects.TryGetValue(Token, out jwtSecurityToken))
                {
                    claims.AddRange(jwtSecurityToken.Claims);
                }
            }
            ClaimsIdentity identity = new ClaimsIdentity(claims, this.Scheme.Name);
            // Passing null roles gives the principal no roles; authorization can only rely on the
            // claims.
            GenericPrincipal genericPrincipal = new GenericPrincipal(identity, null);
            AuthenticationTicket authenticationTicket = new AuthenticationTicket(genericPrincipal, Scheme.Name);
            return AuthenticateResult.Success(authenticationTicket);
        }
    }
}
