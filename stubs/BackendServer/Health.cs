// Stand-in for the app's backend: observations, reminders, medicines, treatments, pregnancy, journals, symptoms,
// moods, object references and transplant registry areas.
using System.Text.Json.Nodes;

namespace Backend
{
    public sealed partial class BackendServer
    {
        /// <summary>CRUD on one list: GET list (wrapped under key, filtered by accountId), GET/PUT/DELETE by id, POST adds.</summary>
        void Crud(string path, string list, string key, Func<Call, IEnumerable<JsonObject>, IEnumerable<JsonObject>> filter = null)
        {
            Get(path, c => new JsonObject { [key] = J.Array((filter ?? ((_, l) => l))(c, c.A.Of(list, c.Q("accountId")))) });
            Get(path + "/{id}", c => (object)c.A.Find(list, c.R("id")) ?? Results.NotFound());
            Post(path, c => J.S(c.A.Add(list, c.Body, c.Q("accountId") ?? c.A.Id), "id"));
            Put(path + "/{id}", c => c.A.Update(list, c.R("id"), c.Body));
            Delete(path + "/{id}", c => c.A.Remove(list, c.R("id")));
            Post(path + "/bulkoperations", c =>
            {
                foreach (var op in (J.P(c.Body, "operations") as JsonArray) ?? new JsonArray())
                    foreach (var id in (J.P(op, "ids") as JsonArray) ?? new JsonArray { J.P(op, "id")?.DeepClone() })
                        c.A.Remove(list, id?.ToString());
                return "Success";
            });
        }

        static bool Between(JsonObject o, string field, string after, string before)
        {
            var d = J.Date(o, field);
            return (after == null || d >= DateTime.Parse(after).ToUniversalTime()) && (before == null || d <= DateTime.Parse(before).ToUniversalTime());
        }

        /// <summary>The reminder's notification times from a local date on, for the next 90 days: on its repeat weekdays, every n weeks, months
        /// or years from its start, or once on its start day when it repeats in none of these ways.</summary>
        static IEnumerable<object> Triggers(JsonObject r, DateTime from)
        {
            if (J.B(r, "IsArchived")) yield break;
            var start = (J.Date(r, "startDate") ?? from).Date;
            var end = J.Date(r, "endDate")?.Date ?? from.Date.AddDays(90);
            var weekDays = (J.P(J.P(r, "repeatFrequency"), "repeatWeekDays") as JsonArray)?.Select(d => J.S(d, "name")).ToList();
            int.TryParse(J.S(J.P(r, "repeatFrequency"), "frequencyNumber"), out var n);
            var unit = J.S(J.P(r, "repeatFrequency"), "frequencyUnit");
            for (var day = start < from.Date ? from.Date : start; day <= end && day <= from.Date.AddDays(90); day = day.AddDays(1))
            {
                if (weekDays?.Count > 0 ? !weekDays.Any(w => J.Same(w, day.DayOfWeek.ToString()) || J.Same(w, day.DayOfWeek.ToString()[..3]))
                    : !(n > 0 && unit == "Week" ? (day - start).Days % (7 * n) == 0
                        : n > 0 && unit == "Month" ? day.Day == start.Day && ((day.Year - start.Year) * 12 + day.Month - start.Month) % n == 0
                        : n > 0 && unit == "Year" ? day.Day == start.Day && day.Month == start.Month && (day.Year - start.Year) % n == 0
                        : day == start)) continue;
                foreach (var t in (J.P(r, "reminderTimesLocal") as JsonArray) ?? new JsonArray())
                    if (int.TryParse(J.S(t, "hh"), out var h) && int.TryParse(J.S(t, "mm"), out var m) && day.AddHours(h).AddMinutes(m) >= from)
                        yield return new
                        {
                            // The device cancels its notifications by this id read as an int: a number, the same for the same reminder and time.
                            id = (BitConverter.ToUInt32(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes($"{J.S(r, "id")}-{day:yyyyMMdd}{h:00}{m:00}"))) & 0x7fffffff).ToString(),
                            reminderId = J.S(r, "id"), title = J.S(r, "notificationTitle") ?? J.S(r, "name"),
                            message = J.S(r, "notificationMessage") ?? J.S(r, "note"), hour = h, minute = m, year = day.Year, month = day.Month, day = day.Day,
                            dayOfWeek = (int)day.DayOfWeek, nextNotificationDate = day.AddHours(h).AddMinutes(m),
                        };
            }
        }

        void MapHealth()
        {
            // Vital-sign records: the vital-signs web pages (another product) post them, the app reads them.
            Post("/observation/observations/{obs}/records", c =>
            {
                foreach (var record in (J.P(c.Body, "observationRecords") as JsonArray) ?? new JsonArray())
                    foreach (var component in (J.P(record, "components") as JsonArray) ?? new JsonArray())
                        c.A.Add("vitalrecords", new JsonObject
                        {
                            ["code"] = J.S(component, "observationCode"), ["observationId"] = c.R("obs"), ["note"] = J.S(record, "note"),
                            ["datetime"] = J.S(record, "effectiveDateTime"), ["quantity"] = J.P(component, "quantities")?.DeepClone(),
                        }, c.Q("accountId"));
                return "Success";
            });
            Get("/vitalsignv2/ObservationRecords/V3", c =>
            {
                var code = c.Q("vitalSignsCode");
                var records = c.A.Of("vitalrecords", c.Q("accountId")).Where(r => J.Same(J.S(r, "code"), code) || J.Same(J.S(r, "parentCode"), code)).ToList();
                return new
                {
                    accountId = c.Q("accountId"), code,
                    components = records.GroupBy(r => J.S(r, "code")).Select(g => new { observationId = J.S(g.First(), "observationId"), code = g.Key, records = J.Array(g) }),
                };
            });

            // Reminders
            Crud("/reminders/reminders", "reminders", "reminders", (c, l) => l.Where(r => c.Q("category") == null || J.Same(J.S(r, "category"), c.Q("category"))));
            Get("/reminders/reminders/{id}/attendance", c => new { attendanceList = J.P(c.A.Doc("attendance"), c.R("id"))?.DeepClone() ?? new JsonArray() });
            Post("/reminders/reminders/{id}/attendance", c =>
            {
                var doc = c.A.Doc("attendance");
                var list = J.P(doc, c.R("id")) as JsonArray ?? (JsonArray)(doc[c.R("id")] = new JsonArray());
                list.Add(J.S(c.Body, "attendanceDate"));
                return "Success";
            });
            Get("/reminders/alarms", c => new
            {
                alarms = c.A.Of("reminders", c.Q("AccountId")).Where(r => c.Q("Category") == null || J.Same(J.S(r, "category"), c.Q("Category")))
                    .Select(r => new { id = J.S(r, "id"), title = J.S(r, "title"), sourceReminderId = J.S(r, "id"), message = J.S(r, "note"), date = J.Date(r, "startDate") }),
            });
            Get("/reminders/newreminders", c => new
            {
                reminders = J.Array(c.A.Of("newreminders", c.Q("accountId")).Where(r =>
                    (c.Q("category") == null || J.Same(J.S(r, "category"), c.Q("category")))
                    && (c.Q("IsArchivedCheck") == null || !bool.TryParse(c.Q("IsArchivedCheck"), out var archived) || J.B(r, "IsArchived") == archived)
                    && Between(r, "startDate", null, c.Q("NotificationDateBefore"))
                    && (c.Q("NotificationDateAfter") == null || (J.Date(r, "endDate") ?? DateTime.MaxValue) >= DateTime.Parse(c.Q("NotificationDateAfter")).ToUniversalTime()))),
            });
            Get("/reminders/newreminders/{id}", c => (object)c.A.Find("newreminders", c.R("id")) ?? Results.NotFound());
            Post("/reminders/newreminders", c => J.S(c.A.Add("newreminders", c.Body), "id"));
            Put("/reminders/newreminders", c => c.A.Update("newreminders", J.S(c.Body, "id"), c.Body));
            Delete("/reminders/newreminders/{acc}/{id}", c => c.A.Remove("newreminders", c.R("id")));
            Get("/reminders/reminderNotifications/v2", c =>
            {
                var from = DateTime.TryParse(c.Q("deviceCurrentLocalDate"), out var d) ? d : DateTime.Now;
                return new { reminderNotificationTriggers = c.A.Of("newreminders", c.Q("accountId")).SelectMany(r => Triggers(r, from)) };
            });

            // Medicines
            const string Med = "/medicines/api/medicines";
            Get(Med, c => new
            {
                medicines = J.Array(c.A.Of("medicines", c.Q("accountId")).Where(m =>
                    (c.Q("mode") == null || J.B(m, "isArchived") == (c.Q("mode") == "1")) // mode 0: ongoing, 1: archived
                    && (c.Q("tags.TreatmentId") == null || (J.P(m, "tags") as JsonArray)?.Any(t => J.Same(J.S(t, "value"), c.Q("tags.TreatmentId"))) == true))),
            });
            Get(Med + "/{id}", c => (object)c.A.Find("medicines", c.R("id")) ?? Results.NotFound());
            Post(Med, c => string.IsNullOrWhiteSpace(J.S(c.Body, "name")) ? Results.BadRequest("name is required") : c.A.Add("medicines", c.Body, c.Q("accountId")));
            Put(Med + "/{id}", c =>
            {
                // Archiving sends only the id and isArchived: what the app leaves out (null, an empty account) stays as stored.
                var changes = c.Body?.DeepClone() as JsonObject ?? new JsonObject();
                foreach (var p in changes.Where(p => p.Value == null || p.Value.ToString() == Guid.Empty.ToString()).ToList()) changes.Remove(p.Key);
                return c.A.Update("medicines", c.R("id"), changes);
            });
            Delete(Med + "/{id}", c => c.A.Remove("medicines", c.R("id")));
            Get(Med + "/{id}/intakes", c => new { intakes = J.P(c.A.Doc("intakes"), c.R("id"))?.DeepClone() ?? new JsonArray() });
            Post(Med + "/{id}/intakes", c =>
            {
                var doc = c.A.Doc("intakes");
                var list = J.P(doc, c.R("id")) as JsonArray ?? (JsonArray)(doc[c.R("id")] = new JsonArray());
                list.Add(c.Body?.DeepClone());
                return "Success";
            });
            Post(Med + "/MedicinesLookup", c => c.A.Add("medicinelookups", c.Body, c.Q("accountId")));
            Get(Med + "/MedicinesLookup", c => new
            {
                accountId = c.Q("accountId"), vitalSignCode = c.Q("vitalSignCode"),
                medicineLookups = J.Array(c.A.Of("medicinelookups", c.Q("accountId")).Where(m => c.Q("vitalSignCode") == null || J.Same(J.S(m, "vitalSignCode"), c.Q("vitalSignCode")))),
            });
            Get(Med + "/lookupautocomplete", c => new { MedicineLookupName = Seed["medicineNames"].AsArray().Select(n => new { name = n.ToString() }) });

            // Treatments (IVF)
            Get("/treatments/treatmentplans", c => new { treatmentPlans = Seed["treatmentPlans"] });
            Get("/treatments/treatmentplans/{id}", c => (object)Seed["treatmentPlans"].AsArray().FirstOrDefault(p => J.Same(J.S(p, "id"), c.R("id"))) ?? Results.NotFound());
            Get("/treatments/treatments", c => new { treatments = J.Array(c.A.Of("treatments", c.Q("accountId")).Where(t => c.Q("state") == null || J.Same(J.S(t, "state"), c.Q("state")))) });
            Get("/treatments/treatments/{id}", c => c.A.Find("treatments", c.R("id")) is JsonObject t ? new { treatments = new[] { t } } : Results.NotFound());
            Post("/treatments/treatments", c =>
            {
                // The plan the request names; the app's own request names none, and there is one plan.
                var named = J.S(c.Body, "treatmentPlanId");
                var plan = named == null ? Seed["treatmentPlans"][0] : Seed["treatmentPlans"].AsArray().FirstOrDefault(p => J.Same(J.S(p, "id"), named));
                if (plan == null) return Results.BadRequest("Unknown treatment plan");
                var t = c.A.Add("treatments", new JsonObject
                {
                    ["accountId"] = J.S(c.Body, "creatorAccountId"), ["creatorGender"] = J.S(c.Body, "creatorGender"), ["partnerGender"] = J.S(c.Body, "partnerGender"),
                    ["state"] = "Active", ["treatmentPlanId"] = J.S(plan, "id"), ["currentStageId"] = J.S(plan["stages"][0], "id"),
                });
                // The questionnaire web pages (another product), as the app reads them: a query string, the creator's "me?myId=<questionnaire id>".
                J.Set(t, "creatorQuestionnaireSharingLink", $"{c.Base}web/ivfquestionaire/me?myId={J.S(t, "id")}");
                J.Set(t, "partnerQuestionnaireSharingLink", $"{c.Base}web/ivfquestionaire/partner?myId={J.S(t, "id")}");
                return t;
            });
            Patch("/treatments/treatments/{id}", c => c.A.Update("treatments", c.R("id"), c.Body));
            Post("/treatments/treatments/{id}/checkpoints", c => c.A.Update("treatments", c.R("id"), new JsonObject { ["answers"] = J.P(c.Body, "answers")?.DeepClone() }) ? "Success" : Results.NotFound());

            // Pregnancy, journals, symptoms, moods
            Get("/pregnancy/journey", c => new
            {
                journey = Enumerable.Range(1, 40).Select(w => new { id = Guid.Parse($"00000000-0000-0000-0000-{w:000000000000}"), weekNumber = w, trimester = w <= 13 ? 1 : w <= 27 ? 2 : 3, title = $"Week {w}", titleTranslationCode = $"PregnancyWeek{w}" }),
            }, anonymous: true);
            Crud("/pregnancy/pregnancyprofiles", "pregnancies", "profiles", (c, l) => l.Select(p =>
            {
                // Week of pregnancy from the expected date (40 weeks in all).
                J.Set(p, "currentPregnancyWeek", Math.Clamp(40 - (int)Math.Ceiling(((J.Date(p, "expectedDate") ?? DateTime.UtcNow) - DateTime.UtcNow).TotalDays / 7), 1, 40));
                J.Set(p, "active", !J.B(p, "isDeleted"));
                return p;
            }));
            Crud("/journals/journals", "journals", "journals");
            Crud("/journals/posts", "posts", "journalPosts", (c, l) => l.Where(p => c.Q("journalId") == null || J.Same(J.S(p, "journalId"), c.Q("journalId"))));
            Get("/journals/tags", c => new { tags = c.A.Of("posts", c.Q("accountId")).SelectMany(p => (J.P(p, "tags") as JsonArray)?.Select(t => t?.ToString()) ?? []).Distinct() });
            Post("/journals/feed", c => new { journalPosts = J.Array(c.A.List("posts")) });
            Post("/journals/images", c => c.Form?.Files.FirstOrDefault() is IFormFile f ? new { ImageUrl = Store(c, f) } : Results.BadRequest());
            Get("/symptoms/symptoms/catalog", c => new { symptomsCatalog = Seed["symptomsCatalog"] }, anonymous: true);
            Crud("/symptoms/symptoms", "symptoms", "symptoms", (c, l) => l.Where(s => Between(s, "createdOn", c.Q("feltAfter"), c.Q("feltBefore"))));
            Get("/moods/moods/catalog", c => new { moodsCatalog = Seed["moodsCatalog"] }, anonymous: true);
            Crud("/moods/moods", "moods", "moods", (c, l) => l.Where(m => Between(m, "createdOn", c.Q("fromDate"), c.Q("toDate"))));

            // Object references: things (records, medicines, reminders, vital signs) and the links between them
            Post("/objectReferences/objectReferences", c =>
            {
                foreach (var v in (J.P(c.Body, "vertices") as JsonArray) ?? new JsonArray())
                    if (c.A.Find("vertices", J.S(v, "vertexId")) == null)
                        c.A.Add("vertices", new JsonObject { ["id"] = J.S(v, "vertexId"), ["vertex"] = v.DeepClone() });
                return "Success";
            });
            Put("/objectReferences/objectReferences", c => c.A.Update("vertices", J.S(c.Body, "vertexId"), new JsonObject { ["vertex"] = c.Body?.DeepClone() }));
            Delete("/objectReferences/objectReferences", c =>
            {
                c.A.List("connections").RemoveAll(x => J.Same(J.S(x, "from"), c.Q("ObjectId")) || J.Same(J.S(x, "to"), c.Q("ObjectId")));
                return c.A.Remove("vertices", c.Q("ObjectId"));
            });
            Post("/objectReferences/objectReferences/connections", c =>
            {
                foreach (var v in (J.P(c.Body, "vertexConnectionObjects") as JsonArray) ?? new JsonArray())
                    c.A.Add("connections", new JsonObject { ["from"] = J.S(v, "vertexId"), ["to"] = J.S(v, "connectedVertexId") });
                return "Success";
            });
            Delete("/objectReferences/objectReferences/connections", c =>
                c.A.List("connections").RemoveAll(x => (J.Same(J.S(x, "from"), c.Q("ObjectId")) && J.Same(J.S(x, "to"), c.Q("ConnectedObjectId")))
                                                     || (J.Same(J.S(x, "to"), c.Q("ObjectId")) && J.Same(J.S(x, "from"), c.Q("ConnectedObjectId")))) > 0);
            Get("/objectReferences/objectReferences/{id}/connections", c => c.A.List("connections")
                .Select(x => J.Same(J.S(x, "from"), c.R("id")) ? J.S(x, "to") : J.Same(J.S(x, "to"), c.R("id")) ? J.S(x, "from") : null)
                .Where(id => id != null).Distinct()
                .Select(id => new { id, label = J.S(J.P(c.A.Find("vertices", id), "vertex"), "vertexType") }).ToList());

            // Transplant registry
            Get("/OrganDonations/api/TransplantRegistry/V2/{acc}", c =>
            {
                var saved = c.A.Doc("transplant:" + c.R("acc"));
                // The server's copy of the person: the profile's blood group (1 to 8, A+ to O-) and the latest weight, in whole units as the app reads it.
                var weight = c.A.Of("vitalrecords", c.R("acc")).Where(r => J.Same(J.S(r, "code"), "weight")).MaxBy(r => J.Date(r, "datetime"));
                return new
                {
                    organsList = Seed["organs"], hepatitisTypes = Seed["hepatitisTypes"],
                    countries = Seed["countries"].AsArray().Select(x => new { id = J.S(x, "id"), name = J.S(x, "name") }),
                    isOrganDonor = J.B(saved, "isOrganDonor"), isOrganRecipient = J.B(saved, "isOrganRecipient"),
                    transplants = J.P(saved, "transplants")?.DeepClone() ?? new JsonArray(), hasCancer = J.Same(J.S(saved, "cancer"), "true") || J.Same(J.S(saved, "cancer"), "yes"),
                    hasHepatitis = J.Same(J.S(saved, "hasHepatitis"), "true") || J.Same(J.S(saved, "hasHepatitis"), "yes"),
                    userHepatitisType = J.P(saved, "userHepatitisType")?.DeepClone() ?? new JsonArray(),
                    gender = J.P(saved, "gender")?.DeepClone(), countryId = J.S(saved, "country"),
                    bloodGroup = Array.IndexOf(new[] { "A+", "A-", "B+", "B-", "AB+", "AB-", "O+", "O-" }, J.S(Person(c, c.R("acc")), "BloodGroup")) + 1,
                    weight = weight == null ? null : new { value = (int)Math.Round(double.Parse(Quantity(weight, "value"), System.Globalization.CultureInfo.InvariantCulture), MidpointRounding.AwayFromZero), unit = Quantity(weight, "unit") },
                };
            });
            Put("/OrganDonations/api/TransplantRegistry/{acc}", c => { J.Merge(c.A.Doc("transplant:" + c.R("acc")), c.Body); return null; });
        }
    }
}
