// Stand-in for the app's backend (REST areas, IO.Swagger "api/..." routes, file storage): an in-memory ASP.NET Core
// server bound to 127.0.0.1. It keeps per signed-in account (read from the bearer token) what the app posts and
// answers from it. Features come from seed.json: a free account has the free ones; Grant adds one, as a purchase would.
using System.Collections.Concurrent;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Backend
{
    public sealed partial class BackendServer : IAsyncDisposable
    {
        readonly WebApplication app;
        readonly ConcurrentDictionary<string, Account> accounts = new(StringComparer.OrdinalIgnoreCase);
        readonly ConcurrentDictionary<string, (byte[] Bytes, string Type)> files = new();
        internal static readonly JsonObject Seed = (JsonObject)JsonNode.Parse(
            new StreamReader(typeof(BackendServer).Assembly.GetManifestResourceStream("seed.json")!).ReadToEnd());

        /// <summary>The server's root, e.g. "http://127.0.0.1:5080/" (with the trailing slash the app's URL classes need).</summary>
        public string BaseUrl { get; private set; }

        BackendServer(string url)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url ?? "http://127.0.0.1:0");
            app = builder.Build();
            MapPersons();
            MapRecords();
            MapSubscription();
            MapHealth();
            MapSettings();
            MapApi();
            // The page the app downloads to measure the connection's speed.
            app.MapGet("/en/", () => Results.Bytes(new byte[64 * 1024], "text/html"));
            app.MapGet("/files/{id}/{name}", (string id) =>
                files.TryGetValue(id, out var f) ? Results.Bytes(f.Bytes, f.Type) : Results.NotFound());
        }

        /// <summary>Starts the server on 127.0.0.1 (a free port unless a URL is given).</summary>
        public static async Task<BackendServer> StartAsync(string url = null)
        {
            var server = new BackendServer(url);
            await server.app.StartAsync();
            var address = new Uri(server.app.Urls.First());
            server.BaseUrl = $"http://127.0.0.1:{address.Port}/";
            return server;
        }

        /// <summary>Grants a feature (PermissionEnumSubscription name, with or without underscores) to an account (id or email), as the server does after a purchase.</summary>
        public void Grant(string account, string feature)
        {
            var a = Known(account);
            lock (a) a.Granted.Add(feature.Replace("_", ""));
        }

        /// <summary>Blocks (or unblocks) an account, as the server does for an account awaiting verification.</summary>
        public void SetBlocked(string account, bool blocked)
        {
            var a = Known(account);
            lock (a) J.Set(a.Profile, "IsBlocked", blocked);
        }

        /// <summary>Sets the account's date of birth (an account under 21 must have a guardian's consent).</summary>
        public void SetBirthDate(string account, DateTime birthDate)
        {
            var a = Known(account);
            lock (a) J.Set(a.Profile, "DateOfBirth", birthDate);
        }

        /// <summary>Makes two accounts (ids or emails, each signed in once) friends, as the friends web page does once an invitation is accepted.</summary>
        public void Befriend(string accountA, string accountB)
        {
            var (a, b) = (Known(accountA), Known(accountB));
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                lock (self) self.Add("friends", new JsonObject
                {
                    ["id"] = other.Id, ["firstName"] = J.S(other.Profile, "FirstName"), ["lastName"] = J.S(other.Profile, "LastName"),
                    ["avatarUri"] = J.S(other.Profile, "PhotoUri"), ["circleName"] = null,
                });
        }

        /// <summary>Makes a circle of an account's friends (ids or emails, each befriended first), as the friends-and-circles web page does:
        /// the circles list and medicine sharing offer it, and the friends list names it as each member's circle.</summary>
        public void MakeCircle(string account, string name, params string[] friendAccounts)
        {
            var a = Known(account);
            var members = friendAccounts.Select(Known).ToList();
            lock (a)
            {
                var friends = members.Select(m => a.List("friends").FirstOrDefault(f => J.Same(J.S(f, "id"), m.Id))
                    ?? throw new ArgumentException($"{m.Email ?? m.Id} is not a friend of {account}")).ToList();
                a.Add("circles", new JsonObject { ["name"] = name, ["members"] = J.Array(members.Select(m => JsonValue.Create(m.Id))) });
                foreach (var friend in friends) J.Set(friend, "circleName", name);
            }
        }

        /// <summary>The invited account (id or email, signed in once) accepts a manager's family invitation, as the link in the
        /// invitation email does (invited first if the manager had not): its entry in the manager's family becomes that account,
        /// and it sees the manager's family.</summary>
        public void JoinFamily(string manager, string member)
        {
            var (m, a) = (Known(manager), Known(member));
            lock (m)
            {
                var entry = m.List("family").FirstOrDefault(x => J.Same(J.S(x, "email"), a.Email)) ?? m.Add("family", new JsonObject
                {
                    ["email"] = a.Email, ["firstName"] = J.S(a.Profile, "FirstName"), ["relation"] = "FamilyMember", ["isActive"] = true,
                });
                J.Merge(entry, new JsonObject { ["id"] = a.Id, ["accountId"] = a.Id, ["b2CId"] = a.Id, ["invitationStatus"] = "Accepted" });
            }
            lock (a) J.Set(a.Doc("family"), "manager", m.Id);
        }

        /// <summary>What the server holds for an account (id or email): its profile, lists and documents.</summary>
        public Account AccountOf(string account) => Known(account);

        /// <summary>Releases a version: apps of that channel ("Android", "IOS") older than it are told to update.</summary>
        public void SetMinimumVersion(string channel, string version) => minimumVersion[channel] = version;

        public async ValueTask DisposeAsync()
        {
            await app.StopAsync();
            await app.DisposeAsync();
        }

        static async Task Main(string[] args)
        {
            var i = Array.IndexOf(args, "--urls");
            await using var server = await StartAsync(i >= 0 && i + 1 < args.Length ? args[i + 1] : "http://127.0.0.1:5080");
            Console.WriteLine($"Backend stand-in listening on {server.BaseUrl} (Ctrl+C to stop)");
            await server.app.WaitForShutdownAsync();
        }

        /// <summary>The account a key (id or email) names, made ready for sign-in when unknown.</summary>
        Account Known(string key)
        {
            var found = accounts.Values.FirstOrDefault(a => J.Same(a.Id, key) || J.Same(a.Email, key));
            if (found != null) return found;
            var account = key.Contains('@') ? new Account { Email = key } : new Account { Id = key };
            return accounts.GetOrAdd(key, account);
        }

        /// <summary>The account the bearer token names (claims oid/sub and emails of an unsigned JWT), created at first use.</summary>
        Account Caller(HttpContext http)
        {
            var header = http.Request.Headers.Authorization.ToString();
            if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return null;
            var parts = header[7..].Trim().Split('.');
            if (parts.Length < 2) return null;
            JsonNode claims;
            try
            {
                var payload = parts[1].Replace('-', '+').Replace('_', '/');
                claims = JsonNode.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '='))));
            }
            catch (Exception) { return null; }
            var id = J.S(claims, "oid") ?? J.S(claims, "sub");
            var email = (J.P(claims, "emails") as JsonArray)?.FirstOrDefault()?.ToString() ?? J.S(claims, "email");
            if (string.IsNullOrEmpty(id)) return null;
            var account = accounts.Values.FirstOrDefault(a => J.Same(a.Id, id))
                ?? accounts.Values.FirstOrDefault(a => a.Id == null && J.Same(a.Email, email))
                ?? accounts.GetOrAdd(id, _ => new Account());
            lock (account)
            {
                if (account.Id == null) account.Id = id;
                account.Email ??= email;
                var p = account.Profile;
                if (J.P(p, "Id") == null)
                {
                    var name = (J.S(claims, "name") ?? email ?? "").Split(' ', 2);
                    J.Merge(p, new JsonObject
                    {
                        ["Id"] = id, ["AccountId"] = id, ["B2CId"] = id, ["Email"] = email,
                        ["FirstName"] = name[0], ["LastName"] = name.Length > 1 ? name[1] : "",
                        ["FullName"] = J.S(claims, "name") ?? email, ["Gender"] = J.S(claims, "extension_Gender"),
                        ["IsActive"] = true, ["CreatedOn"] = DateTime.UtcNow,
                    });
                    // The sign-up form's date of birth: the token carries none, so an adult's unless a test sets one.
                    if (J.P(p, "DateOfBirth") == null) J.Set(p, "DateOfBirth", DateTime.UtcNow.Date.AddYears(-30));
                    if (J.P(p, "IsBlocked") == null) J.Set(p, "IsBlocked", false);
                }
            }
            return account;
        }

        /// <summary>Stores an uploaded file and gives its absolute address on this server.</summary>
        internal string Store(Call c, IFormFile file, string name = null)
        {
            using var ms = new MemoryStream();
            file.CopyTo(ms);
            return StoreBytes(c, ms.ToArray(), file.ContentType, name ?? file.FileName ?? file.Name);
        }

        internal string StoreBytes(Call c, byte[] bytes, string type, string name)
        {
            var id = Guid.NewGuid().ToString("N");
            files[id] = (bytes, string.IsNullOrEmpty(type) ? "application/octet-stream" : type);
            return $"{c.Base}files/{id}/{Uri.EscapeDataString(string.IsNullOrEmpty(name) ? "file" : Path.GetFileName(name))}";
        }

        internal byte[] FileBytes(string url)
        {
            var parts = url?.Split('/');
            return parts != null && parts.Length > 2 && files.TryGetValue(parts[^2], out var f) ? f.Bytes : null;
        }

        /// <summary>Maps a route whose handler runs under the caller's account lock; 401 without a token unless anonymous.</summary>
        void Map(string method, string pattern, Func<Call, object> handler, bool anonymous = false) =>
            app.MapMethods(pattern, new[] { method }, async (HttpContext http) =>
            {
                var account = Caller(http);
                if (account == null && !anonymous) return Results.Unauthorized();
                var call = new Call { Http = http, A = account, Server = this };
                if (http.Request.HasFormContentType)
                    call.Form = await http.Request.ReadFormAsync();
                else
                {
                    var text = await new StreamReader(http.Request.Body).ReadToEndAsync();
                    try { call.Body = string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text); }
                    catch (System.Text.Json.JsonException) { return Results.BadRequest("Body is not JSON"); }
                }
                object result;
                lock ((object)account ?? accounts) result = handler(call);
                if (HttpMethods.IsGet(method)) http.Response.Headers["max-age"] = "0";
                return result switch
                {
                    null => Results.Ok(),
                    IResult r => r,
                    string s => Results.Text(s),
                    bool b => b ? Results.Ok() : Results.NotFound(),
                    _ => Results.Text(J.Node(result).ToJsonString(), "application/json"),
                };
            });

        void Get(string p, Func<Call, object> h, bool anonymous = false) => Map("GET", p, h, anonymous);
        void Post(string p, Func<Call, object> h) => Map("POST", p, h);
        void Put(string p, Func<Call, object> h) => Map("PUT", p, h);
        void Patch(string p, Func<Call, object> h) => Map("PATCH", p, h);
        void Delete(string p, Func<Call, object> h) => Map("DELETE", p, h);
    }

    /// <summary>One request as a handler sees it.</summary>
    public sealed class Call
    {
        public HttpContext Http;
        public Account A;
        public JsonNode Body;
        public IFormCollection Form;
        internal BackendServer Server;

        public string Q(string name) => Http.Request.Query.FirstOrDefault(q => string.Equals(q.Key, name, StringComparison.OrdinalIgnoreCase)).Value.ToString() is { Length: > 0 } v ? v : null;
        public string R(string name) => Http.Request.RouteValues[name]?.ToString();
        public string F(string name) => Form?[name].ToString() is { Length: > 0 } v ? v : null;
        public string Base => $"{Http.Request.Scheme}://{Http.Request.Host}/";
        /// <summary>The profile a request is about: the accountId it names, else the signed-in account.</summary>
        public string Acc => Q("accountId") ?? Q("aPId") ?? A?.Id;
    }
}
