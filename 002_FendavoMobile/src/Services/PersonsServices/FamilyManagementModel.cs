/*
 * Plain data classes describing a family as a list of persons, each with identity, contact,
 * address, health and work fields. FamilyManagementModel holds the list, and each PersonModel
 * nests lists of IdentificationModel, PhoneNumberModel and AddressModel. Many fields are typed
 * object, so they carry whatever value is assigned to them without a fixed shape. FullName is the
 * only member with logic; every other member is an auto-property with no validation or defaults.
 */
using System;
using System.Collections.Generic;

namespace Fendavo.Mobile.Services.PersonsServices
{
    public class FamilyManagementModel
    {
        /// <summary>
        /// Has no initializer, so it stays null until it is set, and callers must check before
        /// iterating.
        /// </summary>
        public List<PersonModel> persons { get; set; }
    }

    public class IdentificationModel
    {
        /// <summary>
        /// Typed object rather than string, so callers must convert it before treating it as text.
        /// </summary>
        public object number { get; set; }
        public string idType { get; set; }
    }

    public class PhoneNumberModel
    {
        public string number { get; set; }
        public string phoneNumberType { get; set; }
    }

    public class AddressModel
    {
        public string line1 { get; set; }
        public object line2 { get; set; }
        public object cityArea { get; set; }
        public string city { get; set; }
        public object state { get; set; }
        public object zipCode { get; set; }
        public object country { get; set; }
        public object countryCode { get; set; }
        public object county { get; set; }
        public object phoneNumber { get; set; }
        public object email { get; set; }
        /// <summary>
        /// A plain bool, so an address with no value set reads as not primary.
        /// </summary>
        public bool primary { get; set; }
        public string addressType { get; set; }
    }

    public class PersonModel
    {
        public string relation { get; set; }
        public string invitationStatus { get; set; }
        public string accessStatus { get; set; }
        public string id { get; set; }
        public string accountId { get; set; }
        public string nickName { get; set; }
        public string photoUri { get; set; }
        public string nickNamePhotoUri { get; set; }
        public object subscription { get; set; }
        /// <summary>
        /// Both are value types that default to 0 when unset, so a zero here cannot be told apart
        /// from a missing value.
        /// </summary>
        public double bmi { get; set; }
        public int age { get; set; }
        public object country { get; set; }
        public bool isActive { get; set; }
        public bool isBlocked { get; set; }
        public List<object> relatedPersons { get; set; }
        public bool createB2CAccount { get; set; }
        public object mothersDayEmailsData { get; set; }
        public string b2CId { get; set; }
        public object contactType { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string fullName { get; set; }
        public object title { get; set; }
        public object website { get; set; }
        public string gender { get; set; }
        public object source { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date of birth reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime dateOfBirth { get; set; }
        public object jobTitle { get; set; }
        public object nationalityId { get; set; }
        public object professionId { get; set; }
        public object countryOfPracticeId { get; set; }
        public object contactIndex { get; set; }
        public object biography { get; set; }
        public string ethnicity { get; set; }
        public List<IdentificationModel> identifications { get; set; }
        public string email { get; set; }
        public object guardiansEmail { get; set; }
        public List<PhoneNumberModel> phoneNumbers { get; set; }
        public List<AddressModel> addresses { get; set; }
        public object countryOfResidenceId { get; set; }
        public object height { get; set; }
        public object weight { get; set; }
        public string bloodGroup { get; set; }
        /// <summary>
        /// Nullable, unlike the other flags, so null can stand for unknown, separate from true or
        /// false.
        /// </summary>
        public bool? isSmoker { get; set; }
        public List<string> pastSurgeries { get; set; }
        public object medications { get; set; }
        public object conditions { get; set; }
        public object drugAllergies { get; set; }
        public object foodAllergies { get; set; }
        public object otherAllergies { get; set; }
        public object occupation { get; set; }
        public object insurancePolicyNumber { get; set; }
        public object insurancePolicyExpiryDate { get; set; }
        public object insuranceCompany { get; set; }
        public List<object> workInfos { get; set; }
        public List<object> medicalSpecializationCodes { get; set; }
        public List<object> medicalLicenses { get; set; }

        /// <summary>
        /// The + operators bind before ??, so fullName is returned whenever it is not null, even
        /// when it is empty. Otherwise the first and last names are joined with a space. For
        /// example, fullName null, firstName "Ana" and lastName "Lee" give "Ana Lee". If all three
        /// are null, the result is a single space, because concatenation treats null as empty.
        /// </summary>
        public string FullName { get { return fullName ?? firstName + " " + lastName; } }
    }
}
