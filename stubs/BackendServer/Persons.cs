// Stand-in for the app's backend: persons area (user info, profile, family members, account deletion).
using System.Text.Json.Nodes;

namespace Backend
{
    public sealed partial class BackendServer
    {
        static readonly string[] ServerOwned = { "Id", "AccountId", "B2CId", "IsActive", "IsBlocked", "Age" };

        static int Age(JsonNode person) => J.Date(person, "DateOfBirth") is DateTime d
            ? DateTime.UtcNow.Year - d.Year - (d.Date > DateTime.UtcNow.Date.AddYears(d.Year - DateTime.UtcNow.Year) ? 1 : 0) : 0;

        /// <summary>The profile of the signed-in account or of one of its family members.</summary>
        static JsonObject Person(Call c, string id)
        {
            if (string.IsNullOrEmpty(id) || J.Same(id, c.A.Id))
            {
                J.Set(c.A.Profile, "Age", Age(c.A.Profile));
                return c.A.Profile;
            }
            var member = c.A.Find("family", id);
            if (member != null) J.Set(member, "Age", Age(member));
            return member;
        }

        static object Basic(JsonObject p) => new
        {
            FirstName = J.S(p, "FirstName"), Email = J.S(p, "Email"), IsActive = J.B(p, "IsActive"), IsBlocked = J.B(p, "IsBlocked"),
            Age = Age(p), PhotoUri = J.S(p, "PhotoUri"), Gender = J.S(p, "Gender"), dateOfBirth = J.Date(p, "DateOfBirth"),
        };

        /// <summary>The account whose family the caller is in: the manager whose invitation it accepted, else itself.</summary>
        Account Household(Call c) => J.S(c.A.Doc("family"), "manager") is string manager ? Known(manager) : c.A;

        /// <summary>The family: its manager (the signed-in account, or the one whose family it joined) and the members added, in the PersonModel shape.</summary>
        object Family(Call c, Func<JsonObject, bool> which = null)
        {
            var household = Household(c);
            var me = (JsonObject)household.Profile.DeepClone();
            J.Set(me, "id", household.Id);
            J.Set(me, "relation", "FamilyManager");
            J.Set(me, "age", Age(me));
            var all = new[] { me }.Concat(household.List("family").Select(m => { J.Set(m, "age", Age(m)); return m; }));
            return new { persons = J.Array(all.Where(which ?? (_ => true))) };
        }

        void MapPersons()
        {
            const string P = "/persons";
            Get(P + "/persons/userinfo", c =>
            {
                var p = Person(c, null);
                var language = c.A.Doc("language");
                return new
                {
                    Accountid = c.A.Id, Email = J.S(p, "Email"), FirstName = J.S(p, "FirstName"), LastName = J.S(p, "LastName"),
                    LanguageName = J.S(language, "languageName"), NativeLanguage = J.S(language, "nativeLanguage"), person = Basic(p),
                };
            });
            Get(P + "/persons/currentuser", c => new
            {
                Accountid = c.A.Id, Email = J.S(c.A.Profile, "Email"), FirstName = J.S(c.A.Profile, "FirstName"),
                LastName = J.S(c.A.Profile, "LastName"), LanguageName = J.S(c.A.Doc("language"), "languageName"),
                NativeLanguage = J.S(c.A.Doc("language"), "nativeLanguage"),
            });
            Get(P + "/persons/me", c => Person(c, null));
            Get(P + "/persons/{id}", c => (object)Person(c, c.R("id")) ?? Results.NotFound());
            Get(P + "/persons/{id}/basicprofile", c => Person(c, c.R("id")) is JsonObject p ? new { person = Basic(p) } : Results.NotFound());
            Put(P + "/persons/{id}", c =>
            {
                var p = Person(c, c.R("id"));
                if (p == null) return Results.NotFound();
                // The server keeps what it owns (ids, active, blocked, the age from the date of birth) and names the person from the names it holds.
                var changes = c.Body?.DeepClone() as JsonObject ?? new JsonObject();
                foreach (var key in changes.Select(x => x.Key).Where(k => ServerOwned.Contains(k, StringComparer.OrdinalIgnoreCase)).ToList()) changes.Remove(key);
                J.Merge(p, changes);
                J.Set(p, "FullName", $"{J.S(p, "FirstName")} {J.S(p, "LastName")}".Trim());
                J.Set(p, "Age", Age(p));
                return null;
            });
            Put(P + "/persons/{id}/photo", c =>
            {
                var p = Person(c, c.R("id"));
                var file = c.Form?.Files.FirstOrDefault();
                if (p == null || file == null) return Results.BadRequest();
                J.Set(p, "PhotoUri", Store(c, file));
                return null;
            });
            Delete(P + "/persons/{id}", c =>
            {
                if (J.Same(c.R("id"), c.A.Id))
                {
                    c.A.PendingDeletion ??= DateTime.UtcNow.AddDays(30);
                    return null;
                }
                return c.A.Remove("family", c.R("id"));
            });
            Patch(P + "/persons/{id}/V2", c => { c.A.PendingDeletion = null; return null; });
            Post(P + "/graph/extensions", c => new { value = c.A.PendingDeletion?.ToString("o") });
            Post(P + "/persons/resendverificationemail", c => Sent(c, "verification", J.S(c.A.Profile, "Email")));
            Post(P + "/persons/resendguardianemail/{email}", c => Sent(c, "guardian", c.R("email")));
            Post(P + "/persons/resendfamilyemail/{email}", c => Sent(c, "family", c.R("email")));
            Post(P + "/persons/search", c =>
            {
                var term = J.S(c.Body, "SearchTerm") ?? "";
                var hits = accounts.Values.Where(a => a != c.A && a.Id != null && (J.S(a.Profile, "FullName") + " " + a.Email)
                    .Contains(term, StringComparison.OrdinalIgnoreCase));
                return new { documents = hits.Select(a => new { score = 1.0, document = new { id = a.Id, firstName = J.S(a.Profile, "FirstName"), photoUri = J.S(a.Profile, "PhotoUri") } }) };
            });
            Post(P + "/invitations", c =>
            {
                var invitation = c.A.Add("invitations", c.Body);
                return new { invitationLink = $"{c.Base}persons/invitations/{J.S(invitation, "id")}" };
            });
            Post(P + "/groups/patientonboarding", c => J.S(c.A.Add("clinics", c.Body), "id"));

            // Family
            Get(P + "/groups/{scope}/members", c => Family(c));
            Get(P + "/family/{id}", c => Family(c));
            Get(P + "/family/{mgr}/getMyFamilyMembers/{member}", c => Family(c));
            Get(P + "/family/{mgr}/getprivacyaccess/{id}", c => Family(c, m => J.Same(J.S(m, "id"), c.R("id"))));
            Func<Call, object> addMember = c =>
            {
                var member = Household(c).Add("family", c.Body);
                J.Set(member, "accountId", J.S(member, "id"));
                J.Set(member, "isActive", true);
                J.Set(member, "relation", J.S(member, "relation") ?? "Member");
                J.Set(member, "invitationStatus", string.IsNullOrEmpty(J.S(member, "email")) ? "NoEmail" : "Pending");
                // An invitation by email gives the invited person a sign-in identity.
                if (!string.IsNullOrEmpty(J.S(member, "email"))) J.Set(member, "b2CId", Guid.NewGuid().ToString());
                return new { id = J.S(member, "id"), status = J.S(member, "invitationStatus") };
            };
            Post(P + "/groups/members/myFamily", addMember);
            Post(P + "/family/{id}/addmember", addMember);
            Post(P + "/family/{mgr}/switchaccess/{member}", c => Household(c).Update("family", c.R("member"), new JsonObject { ["accessStatus"] = c.Q("status") }));
            Post(P + "/family/{member}/resendfamilyinvitation/{email}", c => Household(c).Find("family", c.R("member")) != null && Sent(c, "family", c.R("email")) == null);
            Post(P + "/family/{member}/addEmailAddress/{email}", c => Household(c).Update("family", c.R("member"),
                new JsonObject { ["email"] = c.R("email"), ["invitationStatus"] = "Pending", ["b2CId"] = Guid.NewGuid().ToString() }));
            Delete(P + "/family/removemember/{member}", c =>
            {
                var removed = Household(c).Remove("family", c.R("member"));
                // A member who had joined with an account (removed, or leaving) is back in a family of its own.
                accounts.Values.FirstOrDefault(a => J.Same(a.Id, c.R("member")))?.Doc("family").Remove("manager");
                return removed;
            });
            Post(P + "/family/updgradeMemberToManager/{member}", c => Household(c).Update("family", c.R("member"), new JsonObject { ["relation"] = "FamilyManager" }));
        }

        /// <summary>Records an email the server would send (kept so a test can see it).</summary>
        static object Sent(Call c, string kind, string to)
        {
            c.A.Add("emails", new JsonObject { ["kind"] = kind, ["to"] = to });
            return null;
        }
    }
}
