/*
 * Wraps an MSAL public client set up for an ADFS authority to sign a user in, sign out and read
 * claims from the token it returns. AutoLogin first tries a silent token for the first cached
 * account and falls back to Login, the interactive prompt. Logout removes every cached account.
 * The last AuthenticationResult is the shared state: IsLogged, AccessToken, IdToken and the claim
 * readers all read it, and give an empty string when it is null. Each token request sends the same
 * scopes and a resource query parameter naming the relying party. MsalExceptions caught in
 * AutoLogin and Login are shown in a message box and not thrown.
 */
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Security.Principal;
using System.Windows.Forms;

namespace ZallaTec.ADFSMSAL
{
    class Authentification
    {
        /// <summary>
        /// Sent with every token request, including the static Test, so a change here alters what
        /// all of them ask ADFS for.
        /// </summary>
        readonly static string[] scopes = new string[] { "allatclaims", "profile", "email" };
        IPublicClientApplication app;
        /// <summary>
        /// Null until a token is obtained, and null again after Logout; IsLogged and every token
        /// and claim getter test it.
        /// </summary>
        AuthenticationResult result;
        /// <summary>
        /// Windows identity of the process user, captured once at construction; Login reads its
        /// name claim as the login hint.
        /// </summary>
        WindowsPrincipal currentUser;
        /// <summary>
        /// Value placed after resource= by GetExtraQueryParameters.
        /// </summary>
        string relyingPartyIdentifier;

        public Authentification(string authority, string clientId, string redirectUri, string relyingPartyIdentifier, bool useTokenCache = true)
        {
            // The second argument of WithAdfsAuthority is false, so authority validation is
            // switched off and the authority is used as given.
            app = PublicClientApplicationBuilder
                .Create(clientId)
                .WithAdfsAuthority(authority, false)
                .WithRedirectUri(redirectUri)
                .Build();

            // The user token cache goes to TokenCache.EnableSerialization only when useTokenCache
            // is true; otherwise the app keeps MSAL's default cache.
            if (useTokenCache) TokenCache.EnableSerialization(app.UserTokenCache);

            this.relyingPartyIdentifier = relyingPartyIdentifier;

            currentUser = new WindowsPrincipal(WindowsIdentity.GetCurrent());
        }

        /// <summary>
        /// Uses the redirect URI as the relying party identifier, so requests send resource equal
        /// to redirectUri, and enables the token cache.
        /// </summary>
        public Authentification(string authority, string clientId, string redirectUri) : this(authority, clientId, redirectUri, redirectUri, true) { }

        /// <summary>
        /// With no cached accounts it goes straight to Login. If the silent call fails with
        /// multiple_matching_tokens_detected, every account is removed and Login runs once. Any
        /// other MsalException, or a retry that still leaves result null, shows an "Unexpected
        /// error" message. A UI-required failure is not retried here, so callers must check
        /// IsLogged afterwards and call Login themselves.
        /// </summary>
        public async Task AutoLogin()
        {
            var accounts = await GetAccounts();

            try
            {
                if (accounts.Any()) 
                    result = await app.AcquireTokenSilent(scopes, accounts.FirstOrDefault()).WithExtraQueryParameters(GetExtraQueryParameters()).ExecuteAsync().ConfigureAwait(false);
                else await Login();
            }
            catch (MsalException ex)
            {
                var relogin = false;

                if (ex.ErrorCode == "multiple_matching_tokens_detected")
                {
                    await Logout();
                    relogin = true;
                }

                if (relogin) await Login();

                if (!IsLogged) GetExcepcionMessage("Unexpected error", ex);
            }
        }

        /// <summary>
        /// The credential prompt is always forced, even when a cached session exists. When the
        /// Windows name claim is non-empty it is passed as the login hint. On failure result keeps
        /// its previous value and a message is shown; nothing is rethrown.
        /// </summary>
        public async Task Login()
        {
            var request = app.AcquireTokenInteractive(scopes).WithPrompt(Prompt.ForceLogin);
            request.WithExtraQueryParameters(GetExtraQueryParameters());

            // Si existe el usuario lo cargamos en el cuadro de login.
            string currentADFSUser = GetUserClaimValue("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name");
            if (!string.IsNullOrEmpty(currentADFSUser)) 
                request = request.WithLoginHint(currentADFSUser);

            try
            {
                result = await request.ExecuteAsync().ConfigureAwait(false);
            }
            catch (MsalUiRequiredException ex)
            {
                GetExcepcionMessage("Required error", ex);
            }
            catch (MsalException ex)
            {
                GetExcepcionMessage("Unexpected error", ex);
            }
        }

        /// <summary>
        /// Clears TokenCache first. It then removes accounts one at a time, fetching the list again
        /// after each removal until MSAL reports none. Finally it drops result, so IsLogged becomes
        /// false.
        /// </summary>
        public async Task Logout()
        {
            TokenCache.Clear();

            var accounts = await GetAccounts();
            while (accounts.Any())
            {
                await app.RemoveAsync(accounts.First());
                accounts = (await app.GetAccountsAsync()).ToList();
            }

            result = null;
        }

        /// <summary>
        /// Runs a one-off interactive sign-in on a new client built from the given settings. It
        /// uses neither this class's token cache nor its message boxes. MSAL exceptions reach the
        /// caller, and no instance state changes.
        /// </summary>
        public static async Task<AuthenticationResult> Test(string authority, string clientId, string redirectUri, string relyingPartyIdentifier)
        {
            return await PublicClientApplicationBuilder
                .Create(clientId)
                .WithAdfsAuthority(authority, false)
                .WithRedirectUri(redirectUri)
                .Build()
                .AcquireTokenInteractive(scopes)
                .WithPrompt(Prompt.ForceLogin)
                .WithExtraQueryParameters($"resource={relyingPartyIdentifier}")
                .ExecuteAsync().ConfigureAwait(false);
        }

        public string GetClaim(string type)
        {
            return GetTokenClaimValue(type);
        }

        /// <summary>
        /// Returns the token's claims in token order, minus the protocol claims listed in
        /// claimFilter; returns an empty list when no token is held.
        /// </summary>
        public IEnumerable<Claim> GetFilteredClaims()
        {
            string[] claimFilter = new string[] { "aud", "iss", "iat", "exp", "auth_time", "sub", "pwd_exp", "sid", "apptype", "appid", "authmethod", "scp", "ver" };
            var claims = new List<Claim>();
            if (result != null)
            {
                foreach(var claim in result.ClaimsPrincipal.Claims)
                {
                    if (!claimFilter.Contains(claim.Type))
                    {
                        claims.Add(claim);
                        // Each upn or unique_name claim is followed by a derived short-name claim,
                        // so the list can hold more entries than the token. The derived value
                        // comes from the first claim of that type, which need not be this one.
                        switch (claim.Type)
                        {
                            case "upn":
                                claims.Add(new Claim("UserName", GetTokenClaimValue("UserName")));
                                break;
                            case "unique_name":
                                claims.Add(new Claim("unique_username", GetTokenClaimValue("unique_username")));
                                break;
                        }
                    }
                }
            }

            return claims;
        }

        /// <summary>
        /// Turns the accounts into a list so callers can use Any and First without enumerating the
        /// MSAL result again.
        /// </summary>
        async Task<List<IAccount>> GetAccounts()
        {
            return (await app.GetAccountsAsync()).ToList();
        }

        /// <summary>
        /// Reads from the Windows principal, not from the ADFS token.
        /// </summary>
        string GetUserClaimValue(string type)
        {
            string claim = currentUser.FindFirst(type).Value;
            return claim == null ? "" : claim;
        }

        /// <summary>
        /// The two synthetic types are derived from real token claims. Any other type returns the
        /// value of the first matching claim, or an empty string.
        /// </summary>
        string GetTokenClaimValue(string type)
        {
            switch (type)
            {
                case "UserName":
                    string upn = GetTokenClaimValue("upn");
                    // The greedy match keeps everything before the last @, so name@domain gives
                    // name. Without an @, the upn comes back unchanged, even when it is empty.
                    var upnMatch = Regex.Match(upn, @"(.*)@");
                    return upnMatch.Success ? upnMatch.Groups[1].Value : upn;

                case "unique_username":
                    string unique_name = GetTokenClaimValue("unique_name");
                    var uniqueNameMatch = Regex.Match(unique_name, @"\\(.*)");
                    return uniqueNameMatch.Success ? uniqueNameMatch.Groups[1].Value : unique_name;

                default:
                    return result == null ? "" : result.ClaimsPrincipal.Claims.Where(a => a.Type == type).Select(a => a.Value).FirstOrDefault() ?? "";
            }
        }

        /// <summary>
        /// A null or empty value falls back to relyingPartyIdentifier, and a value X yields
        /// resource=X. No caller here passes a value.
        /// </summary>
        string GetExtraQueryParameters(string value = null)
        {
            if (string.IsNullOrEmpty(value)) value = relyingPartyIdentifier;
            return string.Format("resource={0}", value);
        }

        void GetExcepcionMessage(string title, MsalException ex)
        {
            var errorText = ex.Message;
            // The error code and the inner message are appended only when an inner exception
            // exists.
            if (ex.InnerException != null)
                errorText += "\nError Code: " + ex.ErrorCode + "\nInner Exception : " + ex.InnerException.Message;

            MessageBox.Show(title + ": " + errorText);
        }

        public bool IsLogged
        {
            get { return result != null; }
        }

        public string AccessToken
        {
            get { 
                return result == null ? "" : result.AccessToken;
            }
        }

        public string IdToken
        {
            get { 
                return result == null ? "" : result.IdToken;
            }
        }
    }
}
