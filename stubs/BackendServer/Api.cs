// Stand-in for the app's backend: the "api/{Area}/{Operation}" routes the app's IO.Swagger client calls.
using System.Text.Json.Nodes;

namespace Backend
{
    public sealed partial class BackendServer
    {
        Account ById(string id) => accounts.Values.FirstOrDefault(a => J.Same(a.Id, id));

        /// <summary>An account's own vital-sign records of a growth kind (Weight, Height, HeadCircumference), oldest first.</summary>
        static List<JsonObject> Growth(Account a, string type) =>
            a.Of("vitalrecords", a.Id).Where(r => J.Same(J.S(r, "code"), type)).OrderBy(r => J.Date(r, "datetime")).ToList();

        /// <summary>A field ("value", "unit") of a vital-sign record's first quantity.</summary>
        static string Quantity(JsonObject record, string field) => J.S((J.P(record, "quantity") as JsonArray)?.FirstOrDefault(), field);

        /// <summary>Keeps the non-null values of a request in a per-profile document.</summary>
        static JsonObject Save(JsonObject doc, JsonNode request, params string[] skip)
        {
            if (request is JsonObject r)
                foreach (var p in r.Where(p => p.Value != null && !skip.Contains(p.Key, StringComparer.OrdinalIgnoreCase)).ToList())
                    J.Set(doc, p.Key, p.Value.DeepClone());
            return doc;
        }

        /// <summary>An image sent as base64 JSON bytes, stored and given its address.</summary>
        string Image(Call c, string name) =>
            J.S(c.Body, "image") is string b64 && b64.Length > 0 ? StoreBytes(c, Convert.FromBase64String(b64), "image/jpeg", name) : null;

        void MapApi()
        {
            const string A = "/api/";
            string Apid(Call c) => J.S(c.Body, "apId") ?? c.Acc;

            Get(A + "Accounts/GetSettings", c =>
            {
                var s = c.A.Doc("settings:" + c.Acc);
                return new { isHidden = J.B(s, "isHidden"), use24HourFormat = J.B(s, "use24HourFormat"), searchBy = J.S(s, "searchBy") ?? "FullName", nicknameUrl = J.S(s, "nicknameUrl"), userAvatar = J.S(Person(c, c.Acc), "PhotoUri") };
            });
            Post(A + "Accounts/EditSettings", c => { Save(c.A.Doc("settings:" + Apid(c)), c.Body, "apId"); return new { }; });
            Post(A + "Accounts/EditNicknameImage", c => Image(c, "nickname.jpg") is string url ? Save(c.A.Doc("settings:" + Apid(c)), new JsonObject { ["nicknameUrl"] = url }) : Results.BadRequest("image is required"));
            Post(A + "Accounts/EditImage", c =>
            {
                var person = Person(c, Apid(c));
                if (person == null || Image(c, "avatar.jpg") is not string url) return Results.BadRequest();
                J.Set(person, "PhotoUri", url);
                return new { };
            });
            Get(A + "Accounts/GetFriendProfile", c =>
            {
                var friend = c.A.List("friends").Any(f => J.Same(J.S(f, "id"), c.Q("id"))) ? ById(c.Q("id")) : null;
                if (friend == null) return Results.NotFound();
                var latest = new[] { "Weight", "Height" }.Select(t => (t, r: Growth(friend, t).LastOrDefault())).Where(x => x.r != null).ToList();
                return new
                {
                    nickname = J.S(friend.Profile, "NickName"), fullName = J.S(friend.Profile, "FullName"), avatarUri = J.S(friend.Profile, "PhotoUri"), growthBook = latest.Any(),
                    healthParameters = latest.Select(x => new { name = x.t, iconUrl = (string)null, value = $"{Quantity(x.r, "value")} {Quantity(x.r, "unit")}", dateOfRecord = J.Date(x.r, "datetime") }).ToList(),
                };
            });
            Get(A + "Accounts/GetProxy", c =>
            {
                var doc = c.A.Doc("proxy:" + c.Acc);
                if (J.S(doc, "proxyId") == null && J.S(doc, "verifyPartyId") == null) return new { };
                var proxy = ById(J.S(doc, "proxyId"));
                var party = ById(J.S(doc, "verifyPartyId"));
                return new
                {
                    proxyId = J.S(doc, "proxyId"), proxyName = J.S(proxy?.Profile, "FullName"), proxyAvatarUri = J.S(proxy?.Profile, "PhotoUri"),
                    verifyPartyId = J.S(doc, "verifyPartyId"), verifyPartyName = J.S(party?.Profile, "FullName"), verifyPartyAvatarUri = J.S(party?.Profile, "PhotoUri"),
                };
            });
            Get(A + "Accounts/GetProxyProfileDetails", c => ById(c.Q("id")) is Account p
                ? new { id = p.Id, fullName = J.S(p.Profile, "FullName"), email = p.Email, contactNumber = J.S(J.P(p.Profile, "PhoneNumbers")?.AsArray().FirstOrDefault(), "Number"), avatarUrl = J.S(p.Profile, "PhotoUri") }
                : Results.NotFound());
            Post(A + "Accounts/CreateProxy", c =>
            {
                if (J.S(c.Body, "proxyId") is string proxy && ById(proxy) == null) return Results.BadRequest("Unknown proxy");
                Save(c.A.Doc("proxy:" + Apid(c)), c.Body, "apId");
                return new { };
            });
            Delete(A + "Accounts/DeleteProxy", c => { c.A.Doc("proxy:" + c.Acc).Clear(); return new { }; });
            Post(A + "Accounts/LogoutAccountDevices", c => { c.A.Add("logouts", c.Body); return new { }; });
            Post(A + "Accounts/ActivityLog", c => { c.A.Add("activity", c.Body); return new { }; });

            Get(A + "Languages/GetAll", c => new { items = Seed["languages"] }, anonymous: true);
            Post(A + "Languages/Save", c =>
            {
                var language = Seed["languages"].AsArray().FirstOrDefault(l => J.Same(J.S(l, "id"), J.S(c.Body, "id")) || J.Same(J.S(l, "cultureInfo"), J.S(c.Body, "culture")));
                if (language == null) return Results.BadRequest("Unknown language");
                J.Merge(c.A.Doc("language"), new JsonObject { ["id"] = J.S(language, "id"), ["languageCode"] = J.S(language, "cultureInfo"), ["languageName"] = J.S(language, "name"), ["nativeLanguage"] = J.S(language, "nativeLanguage") });
                return new { userId = c.A.Id };
            });
            Get(A + "Countries/GetAllCountries", c => new { items = Seed["countries"] }, anonymous: true);

            // Dental notes are the profile's records kept in its "Dentist Notes" folder, each naming the dentist who wrote it.
            Get(A + "Dental/GetDentalNotes", c => new
            {
                dentalNotes = c.A.Of("records", c.Acc).Where(r => J.Same(J.S(r, "medicalCaseName"), "Dentist Notes")).OrderByDescending(r => J.Date(r, "dateOfRecord")).Select(r => new
                {
                    id = J.S(r, "id"), fileName = J.S(r, "fileName"), firstName = J.S(r, "firstName"), lastName = J.S(r, "lastName"),
                    fileUri = J.S(r, "fileUri"), note = J.S(r, "note"), dateOfNote = J.Date(r, "dateOfRecord"), dateOfNoteStr = J.Date(r, "dateOfRecord")?.ToString("yyyy-MM-dd"),
                }).ToList(),
            });
            Get(A + "Dental/CheckIfDentalRecordFileExists", c => new { exists = c.A.Of("records", c.Acc).Any(r => J.Same(J.S(r, "fileUri"), c.Q("fileUri"))) && FileBytes(c.Q("fileUri")) != null });

            Get(A + "GrowthBook/GetReferences", c => c.A.Doc("growthbook:" + c.Acc));
            Post(A + "GrowthBook/SelectReference", c =>
            {
                var who = J.B(c.Body, "isGrowthWHO");
                Save(c.A.Doc("growthbook:" + Apid(c)), new JsonObject { ["isGrowthWHO"] = who, [who ? "lastCheckedDateWho" : "lastCheckedDateCdc"] = DateTime.UtcNow });
                return new { };
            });
            Get(A + "GrowthBook/GetFriendGrowthBook", c =>
            {
                if (!c.A.List("friends").Any(f => J.Same(J.S(f, "id"), c.Q("friendId"))) || ById(c.Q("friendId")) is not Account friend) return Results.NotFound();
                // One group with one reading of the asked kind, its records aged in months from the friend's date of birth.
                var reading = Guid.NewGuid();
                var born = J.Date(friend.Profile, "DateOfBirth") ?? DateTime.UtcNow;
                var records = Growth(friend, c.Q("parameterType")).Select(r => new
                {
                    id = J.S(r, "id"), healthParameterReadingId = reading, recordNumber = J.S(r, "id"), groupNumber = 1, value = double.TryParse(Quantity(r, "value"), System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : (double?)null,
                    age = Math.Round(((J.Date(r, "datetime") ?? DateTime.UtcNow) - born).TotalDays / 30.4375, 1).ToString(System.Globalization.CultureInfo.InvariantCulture),
                    dateOfRecord = J.Date(r, "datetime"), unitOfMeasurement = Quantity(r, "unit"),
                }).ToList();
                return new
                {
                    healthParameterReadingGroups = records.Any() ? new[] { new { groupNumber = 1 } } : Array.Empty<object>(),
                    healthParameterReadings = records.Any() ? new[] { new { id = reading, groupNumber = 1, name = c.Q("parameterType") } } : Array.Empty<object>(),
                    healthParameterReadingRecords = records,
                };
            });
            Get(A + "HealthConditions/GetHealthConditions", c => new { items = c.A.Of("conditions", c.Acc).Select(m => Condition(J.S(m, "name"), m)).ToList() });

            Get(A + "SharingMedicalData/GetMedicinesGroups", c => new
            {
                items = c.A.List("circles").Select(f => new { friendCircleId = J.S(f, "id"), friendCircleName = J.S(f, "name"), isSelected = J.B(c.A.Doc("medicineshares"), J.S(f, "id")) }).ToList(),
            });
            Post(A + "SharingMedicalData/ShareMedicines", c =>
            {
                foreach (var item in (J.P(c.Body, "items") as JsonArray) ?? new JsonArray())
                    if (c.A.Find("circles", J.S(item, "friendCircleId")) != null)
                        J.Set(c.A.Doc("medicineshares"), J.S(item, "friendCircleId"), J.B(item, "isSelected"));
                return new { };
            });
            Get(A + "Shortcuts/GetUserShortcuts", c =>
            {
                // The saved shortcuts in the order saved, then the others; never saved: the seed's first six.
                var all = Seed["shortcuts"].AsArray().Select(s => (JsonObject)s.DeepClone()).ToList();
                var chosen = (J.P(c.A.Doc("shortcuts:" + c.Acc), "shortcutIds") as JsonArray)?.Select(x => x?.ToString()).ToList()
                    ?? all.Take(6).Select(s => J.S(s, "id")).ToList();
                int At(JsonObject s) => chosen.FindIndex(x => J.Same(x, J.S(s, "id")));
                var ordered = all.OrderBy(s => At(s) < 0 ? int.MaxValue : At(s)).ToList();
                for (var i = 0; i < ordered.Count; i++) { ordered[i]["isSelected"] = At(ordered[i]) >= 0; ordered[i]["order"] = i + 1; }
                return new { shortcuts = ordered };
            });
            Post(A + "Shortcuts/SaveUserShortcuts", c =>
            {
                var ids = ((J.P(c.Body, "shortcutIds") as JsonArray) ?? new JsonArray()).Where(x => Seed["shortcuts"].AsArray().Any(s => J.Same(J.S(s, "id"), x?.ToString())));
                c.A.Doc("shortcuts:" + c.Acc)["shortcutIds"] = J.Array(ids);
                return new { };
            });
            Get(A + "Friendships/GetAllFriends", c => new { items = J.Array(c.A.List("friends")) });
            Post(A + "Support/SendHelp", c => string.IsNullOrWhiteSpace(J.S(c.Body, "message")) ? Results.BadRequest("message is required") : (object)new { id = J.S(c.A.Add("help", c.Body), "id") });
        }
    }
}
