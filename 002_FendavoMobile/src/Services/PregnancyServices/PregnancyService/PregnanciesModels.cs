/*
 * Declares the Newtonsoft.Json shapes for pregnancy profiles and weekly journey content, with each
 * JsonProperty binding a property to the camelCase key the API uses. PregnancyCreationModel and
 * PregnancyUpdateModel are the bodies PregnanciesService posts and puts. JourneysModel and
 * PregnancyProfilesModel are the wrappers its GET calls deserialize before it unwraps their
 * arrays.
 */
using System;
using Newtonsoft.Json;

namespace Fendavo.Mobile.Services.PregnancyServices.PregnancyService;

// Create Operation
public class PregnancyCreationModel
{
    /// <summary>
    /// accountId is User id
    /// </summary>
    [JsonProperty("accountId")]
    public Guid AccountId { get; set; }

    [JsonProperty("expectedDate")]
    public DateTime ExpectedDate { get; set; }

    [JsonProperty("childGender")]
    public string ChildGender { get; set; }

    [JsonProperty("childName")]
    public string ChildName { get; set; }
}

/// <summary>
/// Carries no account or profile id, because UpdatePregnancyProfile sends the profile id in the
/// URL. Only these three fields can be changed through it.
/// </summary>
public class PregnancyUpdateModel
{
    [JsonProperty("expectedDate")]
    public DateTime ExpectedDate { get; set; }

    [JsonProperty("childGender")]
    public string ChildGender { get; set; }

    [JsonProperty("childName")]
    public string ChildName { get; set; }
}

public class JourneysModel
{
    /// <summary>
    /// Maps the singular key "journey" to an array. GetAllPregnancyJourneys returns this array, or
    /// null when it is empty.
    /// </summary>
    [JsonProperty("journey")]
    public Journey[] Journey { get; set; }
}

/// <summary>
/// Each text field has a sibling ...TranslationCode string. Measurements are strings with separate
/// unit strings: a Height of "30" with HeightUnit "cm" stays text and is never parsed here.
/// </summary>
public class Journey
{
    [JsonProperty("id")]
    public Guid Id { get; set; }

    [JsonProperty("weekNumber")]
    public long WeekNumber { get; set; }

    [JsonProperty("trimester")]
    public long Trimester { get; set; }

    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("titleTranslationCode")]
    public string TitleTranslationCode { get; set; }

    [JsonProperty("image")]
    public string Image { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }

    [JsonProperty("descriptionTranslationCode")]
    public string DescriptionTranslationCode { get; set; }

    [JsonProperty("measurementImage")]
    public string MeasurementImage { get; set; }

    [JsonProperty("measurementDescription")]
    public string MeasurementDescription { get; set; }

    [JsonProperty("measurementDescriptionTranslationCode")]
    public string MeasurementDescriptionTranslationCode { get; set; }

    [JsonProperty("growthImage")]
    public string GrowthImage { get; set; }

    [JsonProperty("growthDescription")]
    public string GrowthDescription { get; set; }

    [JsonProperty("growthDescriptionTranslationCode")]
    public string GrowthDescriptionTranslationCode { get; set; }

    [JsonProperty("height")]
    public string Height { get; set; }

    [JsonProperty("heightUnit")]
    public string HeightUnit { get; set; }

    [JsonProperty("weight")]
    public string Weight { get; set; }

    [JsonProperty("weightUnit")]
    public string WeightUnit { get; set; }
}

public class PregnancyProfilesModel
{
    [JsonProperty("profiles")]
    public Profile[] Profiles { get; set; }
}

public class Profile
{
    [JsonProperty("id")]
    public Guid Id { get; set; }

    [JsonProperty("accountId")]
    public Guid AccountId { get; set; }

    /// <summary>
    /// The type is not nullable, so a missing key leaves DateTime.MinValue rather than null.
    /// </summary>
    [JsonProperty("expectedDate")]
    public DateTime ExpectedDate { get; set; }

    [JsonProperty("childGender")]
    public string ChildGender { get; set; }

    [JsonProperty("childName")]
    public string ChildName { get; set; }

    /// <summary>
    /// Read from the reply as is; nothing in these models derives it from ExpectedDate.
    /// </summary>
    [JsonProperty("currentPregnancyWeek")]
    public long CurrentPregnancyWeek { get; set; }

    /// <summary>
    /// IsDeleted and Active are separate flags, and GetPregnancyProfilesByAccountId returns
    /// profiles without filtering on either.
    /// </summary>
    [JsonProperty("isDeleted")]
    public bool IsDeleted { get; set; }

    [JsonProperty("active")]
    public bool Active { get; set; }
}
