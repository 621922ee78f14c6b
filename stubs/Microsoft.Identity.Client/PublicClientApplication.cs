// Stand-in for Microsoft.Identity.Client (MSAL) together with the Azure AD B2C tenant behind it: the interactive
// sign-in signs in the account that InteractiveSignIn.Next names (set by the device host or a test), and every
// token is an unsigned JWT carrying the claims of that account. Accounts stay signed in (per client id) until
// RemoveAsync: in the phone's token cache file when TokenCache.Folder is set, else for the life of the process.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Microsoft.Identity.Client
{
    /// <summary>Who the user signs in as at an interactive prompt.</summary>
    public class SignInAccount
    {
        public string Email { get; set; }
        public string Name { get; set; }
        public string Gender { get; set; }
        /// <summary>The user signs up (a new account) rather than signing in.</summary>
        public bool IsNewUser { get; set; }
    }

    public static class InteractiveSignIn
    {
        /// <summary>Asked at each interactive sign-in; returning null (or being unset) means the user cancelled.</summary>
        public static Func<SignInAccount> Next { get; set; }
    }

    /// <summary>Where the phone keeps the app's token cache (its data folder), so that a later start of the app signs in silently.</summary>
    public static class TokenCache
    {
        public static string Folder { get; set; }
    }

    public class MsalException : Exception
    {
        public MsalException(string errorCode, string errorMessage) : base(errorMessage) => ErrorCode = errorCode;

        public string ErrorCode { get; }
    }

    public class MsalClientException : MsalException
    {
        public MsalClientException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }

    public class MsalUiRequiredException : MsalException
    {
        public MsalUiRequiredException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }

    public class AccountId
    {
        public AccountId(string objectId, string tenantId)
        {
            ObjectId = objectId;
            TenantId = tenantId;
        }

        public string Identifier => ObjectId + "." + TenantId;
        public string ObjectId { get; }
        public string TenantId { get; }
    }

    public interface IAccount
    {
        string Username { get; }
        string Environment { get; }
        AccountId HomeAccountId { get; }
    }

    public class AuthenticationResult
    {
        internal AuthenticationResult(string accessToken, string idToken, string uniqueId)
        {
            AccessToken = accessToken;
            IdToken = idToken;
            UniqueId = uniqueId;
        }

        public string AccessToken { get; }
        public string IdToken { get; }
        public string UniqueId { get; }
    }

    public class SystemWebViewOptions
    {
        public bool iOSHidePrivacyPrompt { get; set; }
    }

    public readonly struct Prompt
    {
        readonly string value;
        Prompt(string value) => this.value = value;
        public static readonly Prompt NoPrompt = new("no_prompt");
        public override string ToString() => value;
    }

    public interface IPublicClientApplication
    {
        Task<IEnumerable<IAccount>> GetAccountsAsync();
        AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account);
        AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes);
        Task RemoveAsync(IAccount account);
    }

    public class PublicClientApplicationBuilder
    {
        readonly string clientId;
        string authority;

        PublicClientApplicationBuilder(string clientId) => this.clientId = clientId;

        public static PublicClientApplicationBuilder Create(string clientId)
        {
            ArgumentException.ThrowIfNullOrEmpty(clientId);
            return new PublicClientApplicationBuilder(clientId);
        }

        public PublicClientApplicationBuilder WithB2CAuthority(string authorityUri)
        {
            authority = Authority.Check(authorityUri);
            return this;
        }

        /// <summary>
        /// Keychain group, redirect URI and extra query parameters are ignored here; real MSAL uses
        /// them for cache sharing and the browser sign-in request.
        /// </summary>
        public PublicClientApplicationBuilder WithIosKeychainSecurityGroup(string keychainSecurityGroup) => this;

        public PublicClientApplicationBuilder WithRedirectUri(string redirectUri) => this;

        public PublicClientApplicationBuilder WithExtraQueryParameters(string extraQueryParameters) => this;

        /// <summary>
        /// Real MSAL falls back to the common Azure AD authority when none is given; this stub
        /// throws instead.
        /// </summary>
        public IPublicClientApplication Build() =>
            new PublicClientApplication(clientId, authority ?? throw new InvalidOperationException("No B2C authority was given"));
    }

    public sealed class AcquireTokenSilentParameterBuilder
    {
        readonly PublicClientApplication app;
        readonly IAccount account;
        string authority;

        internal AcquireTokenSilentParameterBuilder(PublicClientApplication app, IAccount account)
        {
            this.app = app;
            this.account = account;
        }

        public AcquireTokenSilentParameterBuilder WithB2CAuthority(string authorityUri)
        {
            authority = Authority.Check(authorityUri);
            return this;
        }

        /// <summary>Tokens are always issued afresh here, so this changes nothing.</summary>
        public AcquireTokenSilentParameterBuilder WithForceRefresh(bool forceRefresh) => this;

        public Task<AuthenticationResult> ExecuteAsync(CancellationToken cancellationToken = default) =>
            Task.Run(() => app.Silent(account, authority), cancellationToken);
    }

    public sealed class AcquireTokenInteractiveParameterBuilder
    {
        readonly PublicClientApplication app;
        string authority;

        internal AcquireTokenInteractiveParameterBuilder(PublicClientApplication app) => this.app = app;

        public AcquireTokenInteractiveParameterBuilder WithSystemWebViewOptions(SystemWebViewOptions options) => this;

        public AcquireTokenInteractiveParameterBuilder WithParentActivityOrWindow(object parent) => this;

        /// <summary>
        /// Ignored here; in real MSAL the prompt decides whether the sign-in page asks for
        /// credentials again.
        /// </summary>
        public AcquireTokenInteractiveParameterBuilder WithPrompt(Prompt prompt) => this;

        public AcquireTokenInteractiveParameterBuilder WithAuthority(string authorityUri, bool validateAuthority = true)
        {
            authority = Authority.Check(authorityUri);
            return this;
        }

        public Task<AuthenticationResult> ExecuteAsync(CancellationToken cancellationToken = default) =>
            Task.Run(() => app.Interactive(authority), cancellationToken);
    }

    /// <summary>B2C authority "https://{host}/tfp/{tenant}/{policy}".</summary>
    static class Authority
    {
        public static string Check(string uri)
        {
            ArgumentException.ThrowIfNullOrEmpty(uri);
            var parts = new Uri(uri).AbsolutePath.Trim('/').Split('/');
            // Only /tfp/ paths are accepted here; real MSAL also takes B2C authorities without the
            // tfp segment.
            if (parts.Length != 3 || parts[0] != "tfp")
                throw new ArgumentException("B2C authority must be https://host/tfp/tenant/policy: " + uri);
            return uri;
        }

        public static string Host(string uri) => new Uri(uri).Host;
        public static string Tenant(string uri) => new Uri(uri).AbsolutePath.Trim('/').Split('/')[1];
        public static string Policy(string uri) => new Uri(uri).AbsolutePath.Trim('/').Split('/')[2].ToLowerInvariant();
    }

    sealed class PublicClientApplication : IPublicClientApplication
    {
        sealed record Account(string Username, string Environment, AccountId HomeAccountId, SignInAccount Who, string Oid) : IAccount;

        /// <summary>Signed-in accounts per cache folder and client id (the token cache the phone keeps for the app).</summary>
        static readonly Dictionary<string, List<Account>> cache = new();

        readonly string clientId, authority;

        internal PublicClientApplication(string clientId, string authority)
        {
            this.clientId = clientId;
            this.authority = authority;
        }

        List<Account> Accounts
        {
            get
            {
                if (!cache.TryGetValue(TokenCache.Folder + "|" + clientId, out var list))
                    cache[TokenCache.Folder + "|" + clientId] = list = File.Exists(CacheFile) ? JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(CacheFile)) : new List<Account>();
                return list;
            }
        }

        string CacheFile => TokenCache.Folder == null ? null : Path.Combine(TokenCache.Folder, $"msal.{clientId}.json");

        void Save()
        {
            if (CacheFile != null)
                File.WriteAllText(CacheFile, JsonSerializer.Serialize(Accounts));
        }

        public Task<IEnumerable<IAccount>> GetAccountsAsync()
        {
            lock (cache)
                return Task.FromResult<IEnumerable<IAccount>>(Accounts.ToList());
        }

        public Task RemoveAsync(IAccount account)
        {
            lock (cache)
            {
                Accounts.RemoveAll(a => a.HomeAccountId.Identifier == account?.HomeAccountId?.Identifier);
                Save();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Scopes are ignored; every access token carries scp user_impersonation, unlike real MSAL,
        /// which requests the given scopes.
        /// </summary>
        public AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account) => new(this, account);

        public AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes) => new(this);

        internal AuthenticationResult Silent(IAccount account, string authorityUri)
        {
            if (account == null)
                throw new MsalUiRequiredException("user_null", "No account or login hint was passed to the AcquireTokenSilent call.");
            Account known;
            lock (cache)
                known = Accounts.FirstOrDefault(a => a.HomeAccountId.Identifier == account.HomeAccountId?.Identifier);
            if (known == null)
                throw new MsalUiRequiredException("no_tokens_found", "No refresh token found in the cache.");
            return Tokens(known, authorityUri ?? authority, "SignIn");
        }

        internal AuthenticationResult Interactive(string authorityUri)
        {
            authorityUri ??= authority;
            var who = InteractiveSignIn.Next?.Invoke();
            if (string.IsNullOrEmpty(who?.Email))
                throw new MsalClientException("authentication_canceled", "User canceled authentication.");
            var tenantId = IdOf(Authority.Tenant(authorityUri)).ToString();
            var oid = IdOf(who.Email.ToLowerInvariant()).ToString();
            var account = new Account(who.Email, Authority.Host(authorityUri), new AccountId(oid + "-" + Authority.Policy(authorityUri), tenantId), who, oid);
            lock (cache)
            {
                Accounts.RemoveAll(a => a.HomeAccountId.Identifier == account.HomeAccountId.Identifier);
                Accounts.Add(account);
                Save();
            }
            return Tokens(account, authorityUri, who.IsNewUser ? "SignUp" : "SignIn");
        }

        /// <summary>A stable id for a name (the same email is the same user on every run).</summary>
        static Guid IdOf(string name) => new(MD5.HashData(Encoding.UTF8.GetBytes(name)));

        AuthenticationResult Tokens(Account account, string authorityUri, string operation)
        {
            var uniqueId = account.Oid;
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var issuer = $"https://{Authority.Host(authorityUri)}/{account.HomeAccountId.TenantId}/v2.0/";
            var common = new Dictionary<string, object>
            {
                ["iss"] = issuer, ["sub"] = uniqueId, ["oid"] = uniqueId, ["tid"] = account.HomeAccountId.TenantId,
                ["iat"] = now, ["nbf"] = now, ["exp"] = now + 3600,
                ["name"] = account.Who.Name ?? account.Who.Email, ["emails"] = new[] { account.Who.Email },
            };
            var id = new Dictionary<string, object>(common) { ["aud"] = clientId, ["acr"] = Authority.Policy(authorityUri), ["Operation"] = operation };
            if (account.Who.Gender != null)
                id["extension_Gender"] = account.Who.Gender;
            var access = new Dictionary<string, object>(common) { ["aud"] = clientId, ["scp"] = "user_impersonation", ["azp"] = clientId };
            if (account.Who.Gender != null)
                access["extension_Gender"] = account.Who.Gender;
            return new AuthenticationResult(Jwt(access), Jwt(id), uniqueId);
        }

        /// <summary>
        /// These tokens use alg none and carry no signature; real B2C tokens are signed, so
        /// anything that checks signatures rejects these.
        /// </summary>
        static string Jwt(Dictionary<string, object> claims) =>
            Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url(JsonSerializer.Serialize(claims)) + ".";

        static string Base64Url(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }
}
