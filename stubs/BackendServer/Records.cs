// Stand-in for the app's backend: medical records (folders, uploaded files, storage location) and subscription areas.
using System.Text.Json.Nodes;

namespace Backend
{
    public sealed partial class BackendServer
    {
        static object Folder(Account a, JsonObject f)
        {
            var records = a.List("records").Where(r => J.Same(J.S(r, "medicalCaseId"), J.S(f, "id"))).ToList();
            return new
            {
                Id = J.S(f, "id"), Title = J.S(f, "name"), CreatedOn = J.Date(f, "createdOn"), NumberOfFiles = records.Count,
                LastUpdated = records.Select(r => J.Date(r, "createdOn")).Append(J.Date(f, "modifiedOn") ?? J.Date(f, "createdOn")).Max(),
            };
        }

        static JsonObject FolderNamed(Call c, string accountId, string name) =>
            c.A.Of("folders", accountId).FirstOrDefault(f => string.Equals(J.S(f, "name"), name, StringComparison.OrdinalIgnoreCase))
            ?? c.A.Add("folders", new JsonObject { ["name"] = name }, accountId);

        /// <summary>Stores an uploaded record (multipart fields of AddMedicalCaseRecord; a dentist's system adds its dentist's FirstName and LastName) or replaces the file of one.</summary>
        JsonObject SaveRecord(Call c, JsonObject record)
        {
            var accountId = c.F("AccountId") ?? J.S(record, "accountId") ?? c.A.Id;
            var folder = c.F("MedicalCaseId") is string caseId ? c.A.Find("folders", caseId)
                : c.F("Foldername") is string folderName ? FolderNamed(c, accountId, folderName) : null;
            record ??= c.A.Add("records", new JsonObject(), accountId);
            if (folder != null)
            {
                J.Set(record, "medicalCaseId", J.S(folder, "id"));
                J.Set(record, "medicalCaseName", J.S(folder, "name"));
            }
            foreach (var (field, name) in new[] { ("DisplayName", "displayName"), ("FileExtension", "fileExtension"), ("Note", "note"), ("DateOfRecord", "dateOfRecord"), ("FirstName", "firstName"), ("LastName", "lastName") })
                if (c.Form?.ContainsKey(field) == true) J.Set(record, name, c.Form[field].ToString());
            if (c.Form?.Files.FirstOrDefault() is IFormFile file)
            {
                var ext = J.S(record, "fileExtension")?.TrimStart('.');
                var fileName = (J.S(record, "displayName") ?? "record") + (string.IsNullOrEmpty(ext) ? "" : "." + ext);
                var url = Store(c, file, fileName);
                J.Set(record, "fileName", fileName);
                foreach (var key in new[] { "fileUri", "previewUri", "DownloadUri", "ViewUri" }) J.Set(record, key, url);
            }
            J.Set(record, "modifiedOn", DateTime.UtcNow);
            return record;
        }

        void MapRecords()
        {
            const string M = "/medicalrecords";
            Get(M + "/persons/{acc}/health/medicalcases", c => new { Folders = c.A.Of("folders", c.R("acc")).Select(f => Folder(c.A, f)).ToList() });
            Post(M + "/persons/{acc}/health/medicalCases", c =>
            {
                var name = J.S(c.Body, "Name");
                if (string.IsNullOrWhiteSpace(name)) return Results.BadRequest("Name is required");
                return J.S(c.A.Add("folders", new JsonObject { ["name"] = name, ["culture"] = J.S(c.Body, "Culture") }, J.S(c.Body, "RefPersonId") ?? c.R("acc")), "id");
            });
            Put(M + "/persons/{acc}/health/medicalcases/{folder}", c =>
            {
                if (!c.A.Update("folders", c.R("folder"), new JsonObject { ["name"] = J.S(c.Body, "Name") })) return false;
                foreach (var r in c.A.List("records").Where(r => J.Same(J.S(r, "medicalCaseId"), c.R("folder"))))
                    J.Set(r, "medicalCaseName", J.S(c.Body, "Name"));
                return null;
            });
            Delete(M + "/persons/{acc}/health/medicalcases/{folder}", c =>
            {
                c.A.List("records").RemoveAll(r => J.Same(J.S(r, "medicalCaseId"), c.R("folder")));
                return c.A.Remove("folders", c.R("folder"));
            });
            Post(M + "/medicalrecords", c => c.Form?.Files.Count > 0 ? J.S(SaveRecord(c, null), "id") : Results.BadRequest("File is required"));
            Get(M + "/medicalrecords", c =>
            {
                IEnumerable<JsonObject> records = c.A.Of("records", c.Q("accountId"));
                if (c.Q("medicalcaseId") is string caseId) records = records.Where(r => J.Same(J.S(r, "medicalCaseId"), caseId));
                if (c.Q("FolderName") is string folder) records = records.Where(r => J.Same(J.S(r, "medicalCaseName"), folder));
                if (c.Q("systemTags") is string tag) records = records.Where(r => (J.P(r, "systemTags") as JsonArray)?.Any(t => J.Same(t?.ToString(), tag)) == true
                                                                              || J.Same(J.S(r, "displayName"), tag));
                return new { MedicalRecords = J.Array(records.OrderByDescending(r => J.Date(r, "dateOfRecord"))) };
            });
            Get(M + "/medicalrecords/{id}", c => c.A.Find("records", c.R("id")) is JsonObject r
                ? new { medicalRecords = new[] { r }, length = 1 } : Results.NotFound());
            Put(M + "/medicalrecords/{id}", c => c.A.Update("records", c.R("id"), c.Body));
            Patch(M + "/medicalrecords/{id}", c =>
            {
                var record = c.A.Find("records", c.R("id"));
                var folder = c.A.Find("folders", J.S(c.Body, "MedicalCaseId"));
                if (record == null || folder == null) return false;
                J.Set(record, "medicalCaseId", J.S(folder, "id"));
                J.Set(record, "medicalCaseName", J.S(folder, "name"));
                return null;
            });
            Delete(M + "/medicalrecords/{id}", c => c.A.Remove("records", c.R("id")));
            Put(M + "/medicalrecords/{id}/file", c => c.A.Find("records", c.R("id")) is JsonObject r ? J.S(SaveRecord(c, r), "id") : Results.NotFound());
            Get(M + "/medicalrecords/{id}/file", c => c.A.Find("records", c.R("id")) is JsonObject r && FileBytes(J.S(r, "fileUri")) is byte[] b
                ? Results.Bytes(b, "application/octet-stream") : Results.NotFound());
            Get(M + "/storagelocations", c => new { StorageLocations = Seed["storageLocations"] });
            Post(M + "/selectstoragelocations", c =>
            {
                var region = c.Q("Region");
                var location = Seed["storageLocations"].AsArray().FirstOrDefault(l => J.Same(J.S(l, "Region"), region) || J.Same(J.S(l, "Name"), region));
                if (location == null) return Results.BadRequest("Unknown region");
                J.Merge(c.A.Doc("storage:" + c.Q("AccountId")), new JsonObject { ["AccountId"] = c.Q("AccountId"), ["Region"] = J.S(location, "Region"), ["Name"] = J.S(location, "Name") });
                return "Success";
            });
            Get(M + "/userstoragelocations", c => c.A.Doc("storage:" + c.Q("AccountId")) is { Count: > 0 } d ? new { userStorageLocation = d } : new { userStorageLocation = (JsonObject)null });
            Post(M + "/images/vaccines", c => c.Form?.Files.FirstOrDefault() is IFormFile f ? new { ImageUrl = Store(c, f) } : Results.BadRequest());
        }

        /// <summary>The feature list of an account: the free ones plus what was granted to it.</summary>
        static IEnumerable<(JsonNode Feature, bool Enabled)> Features(Account a) => Seed["features"].AsArray()
            .Select(f => (f, J.B(f, "Free") || a.Granted.Contains(J.S(f, "DescriptionEnum").Replace("_", ""))));

        void MapSubscription()
        {
            const string S = "/subscription";
            Get(S + "/applicationfeatures", c => new
            {
                HasPaidSubscription = c.A.Granted.Count > 0,
                ApplicationFeatures = Features(c.A).Select(f => new { No = J.S(f.Feature, "No"), Description = J.S(f.Feature, "Description"), IsEnabled = f.Enabled, DescriptionEnum = J.S(f.Feature, "DescriptionEnum") }),
            });
            Get(S + "/agreements", c => new { subscriptions = J.Array(c.A.Of("agreements", c.Q("accountId"))) });
        }
    }
}
