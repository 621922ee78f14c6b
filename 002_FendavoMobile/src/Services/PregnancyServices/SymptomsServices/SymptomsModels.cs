/*
 * Defines the Newtonsoft.Json models that SymptomsService sends and receives for symptom entries
 * and for the symptom catalog, mapping PascalCase properties to camelCase keys.
 */
using System;
using Newtonsoft.Json;

namespace Fendavo.Mobile.Services.PregnancyServices.SymptomsServices;

public class SymptomsModel
{
    [JsonProperty("symptoms")]
    public Symptom[] Symptoms { get; set; }
}

public class Symptom
{
    [JsonProperty("id")]
    public Guid Id { get; set; }

    [JsonProperty("accountId")]
    public Guid AccountId { get; set; }

    [JsonProperty("isDeleted")]
    public bool IsDeleted { get; set; }

    /// <summary>
    /// DateTimeOffset keeps the offset the time carried, unlike the plain DateTime bounds that
    /// GetSymptomsByFeelings takes.
    /// </summary>
    [JsonProperty("feltAt")]
    public DateTimeOffset FeltAt { get; set; }

    /// <summary>
    /// Guid references and free-text strings are kept in separate arrays. Either may be null or
    /// empty after deserialization.
    /// </summary>
    [JsonProperty("catalogSymptoms")]
    public Guid[] CatalogSymptoms { get; set; }

    [JsonProperty("otherSymptoms")]
    public string[] OtherSymptoms { get; set; }
}

public class SymptomsCreationModel
{
    [JsonProperty("accountId")]
    public Guid AccountId { get; set; }

    [JsonProperty("feltAt")]
    public DateTimeOffset FeltAt { get; set; }

    [JsonProperty("catalogSymptoms")]
    public Guid[] CatalogSymptoms { get; set; }

    [JsonProperty("otherSymptoms")]
    public string[] OtherSymptoms { get; set; }

}
public class SymptomCatalogModel
{
    /// <summary>
    /// Uses the key "symptoms", the same key as SymptomsModel, but here it maps to catalog entries.
    /// The two wrappers therefore cannot be swapped when reading a reply.
    /// </summary>
    [JsonProperty("symptoms")]
    public SymptomsCatalog[] SymptomsCatalog { get; set; }
}

public class SymptomsCatalog
{
    [JsonProperty("id")]
    public Guid Id { get; set; }

    [JsonProperty("code")]
    public string Code { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }

    [JsonProperty("image")]
    public string Image { get; set; }

    /// <summary>
    /// The JSON key "contents" maps to the singular property Content, an array of title and
    /// description pairs.
    /// </summary>
    [JsonProperty("contents")]
    public Content[] Content { get; set; }

    [JsonProperty("commonIn")]
    public string CommonIn { get; set; }

    [JsonProperty("boxImage")]
    public string BoxImage { get; set; }
}

public class Content
{
    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }
}
