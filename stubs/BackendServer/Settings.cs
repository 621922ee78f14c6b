// Stand-in for the app's backend: allergies, health conditions, feed/emoji badges, QRme, language and settings
// (vital-sign selection, forced update, intermittent fasting) areas.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace Backend
{
    public sealed partial class BackendServer
    {
        /// <summary>A stable id for a reference item (the same name is the same item on every run).</summary>
        static string IdOf(string name) => new Guid(MD5.HashData(Encoding.UTF8.GetBytes(name))).ToString();

        static object Condition(string name, JsonObject mine) => new
        {
            HealthConditionId = IdOf(name), HealthConditionName = name, HealthConditionNameTranslated = name,
            AccountHealthConditionId = J.S(mine, "id"), IsVisible = mine != null, ModifiedOn = J.Date(mine, "modifiedOn") ?? J.Date(mine, "createdOn") ?? DateTime.UtcNow,
        };

        /// <summary>The vital-sign and dental tiles with the profile's own selection (isEnable, Panelgroup).</summary>
        static object VitalSignSettings(Account a, string accountId)
        {
            var chosen = a.Doc("vitalsigns:" + accountId);
            return new
            {
                settings = new
                {
                    getPanellistvitalsign2Listing = new
                    {
                        edges = Seed["vitalSigns"].AsArray().Select(v =>
                        {
                            var node = (JsonObject)v.DeepClone();
                            if (J.P(chosen, J.S(v, "code")) is JsonNode group)
                            {
                                node["isEnable"] = true;
                                node["Panelgroup"] = group.ToString();
                            }
                            return new { node };
                        }),
                    },
                },
            };
        }

        readonly ConcurrentDictionary<string, string> minimumVersion = new(StringComparer.OrdinalIgnoreCase);

        void MapSettings()
        {
            Get("/allergy/allergies/{acc}", c =>
            {
                var mine = c.A.Of("allergies", c.R("acc")).ToList();
                JsonArray Of(int type) => J.Array(mine.Where(x => J.S(x, "allergiesType") == type.ToString()));
                return new { drugAllergies = Of(1), foodAllergies = Of(2), otherAllergies = Of(3) };
            });
            Post("/allergy/allergies/{acc}", c =>
            {
                c.A.List("allergies").RemoveAll(x => J.Same(J.S(x, "accountId"), c.R("acc")));
                foreach (var item in (J.P(c.Body, "allergies") as JsonArray) ?? new JsonArray())
                    if (!string.IsNullOrWhiteSpace(J.S(item, "allergiesNames")))
                        c.A.Add("allergies", new JsonObject { ["allergiesNames"] = J.S(item, "allergiesNames").Trim(), ["allergiesType"] = int.Parse(J.S(item, "allergiesType") ?? "3"), ["createdBy"] = c.A.Id }, c.R("acc"));
                return "Success";
            });
            Delete("/allergy/allergies/item/{id}", c => c.A.Remove("allergies", c.R("id")));

            const string H = "/healthconditions/healthconditions";
            Get(H + "/{acc}/list", c =>
            {
                var mine = c.A.Of("conditions", c.R("acc")).ToList();
                var names = Seed["healthConditions"].AsArray().Select(n => n.ToString()).Union(mine.Select(m => J.S(m, "name")), StringComparer.OrdinalIgnoreCase);
                return new { Items = names.Select(n => Condition(n, mine.FirstOrDefault(m => J.Same(J.S(m, "name"), n)))) };
            });
            Get(H + "/{acc}", c => new { Items = c.A.Of("conditions", c.R("acc")).Select(m => Condition(J.S(m, "name"), m)).ToList() });
            Post(H + "/delete", c =>
            {
                var id = J.S(c.Body, "healthConditionId");
                return c.A.List("conditions").RemoveAll(m => J.Same(J.S(m, "accountId"), J.S(c.Body, "apId")) && (J.Same(J.S(m, "id"), id) || J.Same(IdOf(J.S(m, "name")), id))) > 0
                    ? "Deleted" : Results.NotFound();
            });
            Post(H + "/{acc}", c =>
            {
                var chosen = ((c.Body as JsonArray) ?? new JsonArray()).Select(i => J.S(i, "name")).Where(n => !string.IsNullOrWhiteSpace(n)).ToList();
                c.A.List("conditions").RemoveAll(m => J.Same(J.S(m, "accountId"), c.R("acc")) && !chosen.Contains(J.S(m, "name"), StringComparer.OrdinalIgnoreCase));
                foreach (var name in chosen.Where(n => !c.A.Of("conditions", c.R("acc")).Any(m => J.Same(J.S(m, "name"), n))))
                    c.A.Add("conditions", new JsonObject { ["name"] = name }, c.R("acc"));
                return "Success";
            });

            // Badges: nothing posts feeds or emoji blasts to an account here, so they count what there is.
            Get("/feeds/feeds/notifications", c => JsonValue.Create(c.A.Of("feeds", c.Q("accountId")).Any(f => !J.B(f, "read"))));
            Get("/emojiblast/emojiblast/notifications", c => new { sumOfUnreads = c.A.Of("emojiblasts", c.Q("accountId")).Count(f => !J.B(f, "read")) });

            Get("/persons/qrme/{acc}", c => c.A.Doc("qrme:" + c.R("acc")) is var toggle && J.P(toggle, "ShowQrme") is JsonValue v && !v.GetValue<bool>()
                ? new List<object>()
                : c.A.Of("records", c.R("acc")).Where(r => (J.P(r, "systemTags") as JsonArray)?.Any(t => J.Same(t?.ToString(), "QRme")) == true)
                    .Select(r => (object)new { Id = J.S(r, "id"), MedicalCaseName = J.S(r, "medicalCaseName"), FileUri = J.S(r, "fileUri"), Name = J.S(r, "displayName"), FileExtension = J.S(r, "fileExtension"), Note = J.S(r, "note"), systemTags = J.P(r, "systemTags")?.DeepClone(), CreatedOn = J.Date(r, "createdOn") }).ToList());
            Put("/persons/qrme/showtoggle", c =>
            {
                J.Set(c.A.Doc("qrme:" + (J.S(c.Body, "accountId") ?? c.A.Id)), "ShowQrme", J.B(c.Body, "ShowQrme"));
                return null;
            });
            Put("/persons/persons/language", c =>
            {
                var language = Seed["languages"].AsArray().FirstOrDefault(l => J.Same(J.S(l, "cultureInfo"), J.S(c.Body, "languageCode")));
                J.Merge(c.A.Doc("language"), c.Body);
                J.Set(c.A.Doc("language"), "nativeLanguage", J.S(language, "nativeLanguage"));
                return null;
            });

            Get("/settings/vitalsignssettings/{acc}", c => VitalSignSettings(c.A, c.R("acc")));
            Post("/settings/vitalsignssettings/{acc}", c =>
            {
                var chosen = c.A.Doc("vitalsigns:" + c.R("acc"));
                foreach (var selection in (c.Body as JsonArray) ?? new JsonArray())
                {
                    var group = (J.P(selection, "methodType") as JsonArray)?.Select(m => J.S(m, "Mode")).LastOrDefault(m => m != "DashBoard") ?? "VitalSign";
                    foreach (var request in (J.P(selection, "requestType") as JsonArray) ?? new JsonArray())
                        if (Seed["vitalSigns"].AsArray().Any(v => J.Same(J.S(v, "code"), J.S(request, "Key"))))
                            chosen[J.S(request, "Key")] = group;
                }
                return "Success";
            });
            Delete("/settings/vitalsignssettings/{acc}", c =>
            {
                var node = Seed["vitalSigns"].AsArray().FirstOrDefault(v => J.Same(J.S(v, "name"), c.Q("name")));
                return node != null && c.A.Doc("vitalsigns:" + c.R("acc")).Remove(J.S(node, "code"));
            });
            Get("/settings/forceupdate", c => new
            {
                forceUpdate = Version.TryParse(c.Q("version"), out var v) && (minimumVersion.GetValueOrDefault(c.Q("channel") ?? "") ?? J.S(Seed["minimumAppVersion"], c.Q("channel") ?? "")) is string min && v < Version.Parse(min),
            }, anonymous: true);
            Get("/settings/intermittentfasting", c => (object)c.A.Doc("intermittentfasting") is JsonObject { Count: > 0 } d ? d : new { createdOn = (DateTime?)null });
        }
    }
}
