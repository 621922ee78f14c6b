/*
 * Wraps person-related requests, from friend search and invitations through profile reads and
 * saves, family membership changes and account deletion to profile picture upload, sending each
 * one through the injected IServiceHelper with a URL built by URL.Persons. Every method awaits a
 * single helper call inside try and maps the result to its return type. On any exception it
 * reports the error through AppCenterHelper.TrackCrashes and returns null, false or an empty
 * string, so errors never reach callers and only those sentinel values signal failure. The two
 * signed-in-user reads call ConfigureHttpClient before their GET. The classes after the service
 * are the bodies these calls send and receive, some mapping lowercase JSON keys with JsonProperty.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.ViewModels;
using Newtonsoft.Json;

namespace Fendavo.Mobile.Services.PersonsServices
{
    public class PersonService
    {
        /// <summary>
        /// The only state the service holds; every method sends exactly one request through it and
        /// keeps nothing between calls.
        /// </summary>
        private readonly IServiceHelper _serviceHelper;
        public PersonService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }



        /// <summary>
        /// Posts the search model and returns the hit array. An empty array comes back as null, and
        /// a null response or null array makes the Length read throw, which the catch also turns
        /// into null, so null means either no matches or a failure.
        /// </summary>
        public async Task<DocumentFriends[]> SearchingForFriends(SearchActionModel searchObject)
        {
            try
            {
                var response = await _serviceHelper.Post<SearchActionModel, FriendsSearchResultModel>(searchObject, URL.Persons.PersonsSearch);

                if (response.FriendDocuments.Length > 0)
                    return response.FriendDocuments;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(SearchingForFriends));
                return null;
            }
        }

        /// <summary>
        /// Returns the link from the response body, an empty string when the response is null or
        /// the call throws, and null if the body arrives without a link.
        /// </summary>
        public async Task<string> CreateFriendInvitationLink(InviteFriendModel inviteFriendModel)
        {
            try
            {
                var response = await _serviceHelper.Post<InviteFriendModel, InviteFriendModelResponse>(inviteFriendModel, URL.Persons.InviteFriends);
                if (response != null)
                    return response.invitationLink;

                return string.Empty;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(CreateFriendInvitationLink));
                return string.Empty;
            }
        }




        /// <summary>
        /// Reads the full profile for the given account ID from URL.Persons.GetFamilyOwner.
        /// UseCache is passed through to the helper's Get and defaults to true, so a caller that
        /// needs a fresh copy must pass false.
        /// </summary>
        public async Task<ProfileDetails> GetPersonInforamtion(string CurrentAccountId, bool UseCache = true)
        {
            try
            {

                var response = await _serviceHelper.Get<ProfileDetails>(URL.Persons.GetFamilyOwner(CurrentAccountId), UseCache);
                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GetPersonInforamtion));
                return null;
            }
        }



        /// <summary>
        /// Same read for the signed-in user: the endpoint takes no ID and no cache flag is passed,
        /// so the helper's default applies.
        /// </summary>
        public async Task<ProfileDetails> GetPersonSMeInforamtion()
        {
            try
            {

                var response = await _serviceHelper.Get<ProfileDetails>(URL.Persons.GetFamilyOwnerMe());
                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GetPersonSMeInforamtion));
                return null;
            }
        }
        /// <summary>
        /// Returns the wrapper as received; callers still have to unwrap person, which this method
        /// does not check.
        /// </summary>
        public async Task<BasicProfileDetailsResponse> GetPersonBasicInformation(string accountId, bool useCache = true)
        {
            try
            {

                var response = await _serviceHelper.Get<BasicProfileDetailsResponse>(URL.Persons.GetBasicProfilePersonsByPersonId(accountId), useCache);
                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GetSignedInUserInforamtion));
                return null;
            }
        }

        /// <summary>
        /// The body-less Post reports its outcome as a bool, passed straight through; an exception
        /// yields false, the same as a refused request.
        /// </summary>
        public async Task<bool> ResendVerificationEmailToBlockedUsers()
        {
            try
            {
                var response = await _serviceHelper.Post(URL.Persons.ResendVerificationEmail);
                if (response)
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(ResendVerificationEmailToBlockedUsers));
                return false;
            }
        }

        /// <summary>
        /// How GuardianEmail is placed into the request URL is up to
        /// URL.Persons.ResendGuardianEmail; nothing here validates or encodes it.
        /// </summary>
        public async Task<bool> ResendVerificationResendGuardianEmail(string GuardianEmail)
        {
            try
            {
                var response = await _serviceHelper.Post(URL.Persons.ResendGuardianEmail(GuardianEmail));
                if (response)
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(ResendVerificationEmailToBlockedUsers));
                return false;
            }
        }

        /// <summary>
        /// Resends the family email to Email through a body-less post; false covers both a refused
        /// request and an exception.
        /// </summary>
        public async Task<bool> ResendFamilyEmail(string Email)
        {
            try
            {
                var response = await _serviceHelper.Post(URL.Persons.ResendFamilyEmail(Email));
                if (response)
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(ResendVerificationEmailToBlockedUsers));
                return false;
            }
        }

        /// <summary>
        /// Delete returns the response body as text, and only a non-empty body counts as success; a
        /// null or empty body gives false.
        /// </summary>
        public async Task<bool> DeleteFamilyMember(string MemberId)
        {
            try
            {
                var response = await _serviceHelper.Delete(URL.Persons.DeleteMemberById(MemberId));
                if (!string.IsNullOrEmpty(response))
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(ResendVerificationEmailToBlockedUsers));
                return false;
            }
        }

        /// <summary>
        /// Id selects the profile in the URL while profileDetails is the PUT body. Success is an
        /// exact match of the returned text with "Updated", as in the organ donation save.
        /// </summary>
        public async Task<bool> SaveDetailsPersonsDetails(string Id, ProfileDetails profileDetails)
        {
            try
            {
                var response = await _serviceHelper.Put<ProfileDetails>(profileDetails, URL.Persons.SaveProfileDetails(Id));
                if (response == "Updated")
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(ResendVerificationEmailToBlockedUsers));
                return false;
            }
        }

        /// <summary>
        /// Posts the scanned payload and treats any non-empty response text as success; the
        /// endpoint URL takes no arguments.
        /// </summary>
        public async Task<bool> AddPatientToClinic(QRScannerDetails scannerDetails)
        {
            try
            {
                var response = await _serviceHelper.Post<QRScannerDetails>(scannerDetails, URL.Persons.AddPatientToClinic());
                if (response != null && !string.IsNullOrEmpty(response))
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GiveAccessAndCreateSwitchProfile));
                return false;
            }
        }

        public async Task<CurrentUserInfo> GetSignedInUserInforamtion()
        {
            try
            {
                // ConfigureHttpClient runs before the GET on every call, not once at construction,
                // so its setup is reapplied each time and always precedes the request.
                _serviceHelper.ConfigureHttpClient();
                var response = await _serviceHelper.Get<CurrentUserInfo>(URL.Persons.GetCurrentUserInforamtion());
                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GetSignedInUserInforamtion));
                return null;
            }
        }
        /// <summary>
        /// Variant that also returns the nested person details and forwards useCache, again
        /// configuring the client first.
        /// </summary>
        public async Task<CurrentUserInfoNew> GetSignedInUserInforamtionNew(bool useCache = true)
        {
            try
            {
                _serviceHelper.ConfigureHttpClient();
                var response = await _serviceHelper.Get<CurrentUserInfoNew>(URL.Persons.GetCurrentUserInforamtionNew(), useCache);
                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GetSignedInUserInforamtionNew));
                return null;
            }
        }
        /// <summary>
        /// The endpoint depends on type: a null or empty type reads the member by id alone, and any
        /// other value reads by id and that scope. Both reads pass true for caching.
        /// </summary>
        public async Task<FamilyManagementModel> GetFamilyMemberById(string id, string type = null)
        {
            try
            {
                FamilyManagementModel response = null;
                if (string.IsNullOrEmpty(type))
                {
                    response = await _serviceHelper.Get<FamilyManagementModel>(URL.Persons.GetFamilyMemberById(id), true);
                }
                else
                {
                    response = await _serviceHelper.Get<FamilyManagementModel>(URL.Persons.GetFamilyMemberByIdAndScope(id, type), true);
                }

                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GetFamilyMemberById));
                return null;
            }
        }
        /// <summary>
        /// Reads the members for a scope with caching requested; an empty response and a thrown
        /// exception both yield null.
        /// </summary>
        public async Task<FamilyManagementModel> GetFamilyMemberByScope(string scope)
        {
            try
            {
                FamilyManagementModel response = null;

                    response = await _serviceHelper.Get<FamilyManagementModel>(URL.Persons.GetFamilyMembersByScope(scope), true);
                

                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GetFamilyMemberById));
                return null;
            }
        }

        /// <summary>
        /// Unlike the by-id and by-scope reads, no cache flag is passed here, so the helper's
        /// default decides.
        /// </summary>
        public async Task<FamilyManagementModel> GetFamilyAllMemberByManager(string managerId, string memberId)
        {
            try
            {
                 FamilyManagementModel response = null;
                
                response = await _serviceHelper.Get<FamilyManagementModel>(URL.Persons.GetFamilyAllMemberByManager(managerId, memberId));
                

                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GetFamilyMemberById));
                return null;
            }
        }

        /// <summary>
        /// Posts the new member to the V2 endpoint for the family given by id and returns the whole
        /// GetUserId, both id and status; any failure yields null.
        /// </summary>
        public async Task<GetUserId> CreateFamilyMemberInMyFamilyV2(string id, PersonModel MemberDetails)
        {
            try
            {

                var response = await _serviceHelper.Post<PersonModel, GetUserId>(MemberDetails, URL.Persons.CreateFamilyMemberToMyFamilyV2(id));
                var user = response.id;
                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(ResendVerificationEmailToBlockedUsers));
                return null;
            }
        }

        /// <summary>
        /// Older endpoint: returns only the new member's id, or an empty string when the response
        /// is null or the call throws.
        /// </summary>
        public async Task<string> CreateFamilyMemberInMyFamily(string id, PersonModel MemberDetails)
        {
            try
            {

                var response = await _serviceHelper.Post<PersonModel, GetUserId>(MemberDetails, URL.Persons.CreateFamilyMemberToMyFamily(id));
                if (response != null)
                    return response.id;

                return string.Empty;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(ResendVerificationEmailToBlockedUsers));
                return string.Empty;
            }
        }

        /// <summary>
        /// Both ids and permissionStatus go into the URL; no body is sent and the helper's bool is
        /// the result.
        /// </summary>
        public async Task<bool> GiveAccessAndCreateSwitchProfile(string id, string Memberid, string permissionStatus)
        {
            try
            {

                var response = await _serviceHelper.Post(URL.Persons.GiveAccessAndCreateSwitchProfile(id, Memberid, permissionStatus));
                if (response)
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GiveAccessAndCreateSwitchProfile));
                return false;
            }
        }

        /// <summary>
        /// Resends the membership email for memid to Email; like the other body-less posts, false
        /// means either a refused request or an exception.
        /// </summary>
        public async Task<bool> ResendFamilyEmailTobeMember(string memid, string Email)
        {
            try
            {

                var response = await _serviceHelper.Post(URL.Persons.ResentFamilyEmailToBeMember(memid, Email));
                if (response)
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(ResendFamilyEmailTobeMember));
                return false;
            }
        }

        /// <summary>
        /// Both arguments travel in the URL; the outcome is the helper's bool.
        /// </summary>
        public async Task<bool> UpdateFamilyMemberFromNonEmail(string memId, string Email)
        {
            try
            {

                var response = await _serviceHelper.Post(URL.Persons.UpdateFamilyMemberFromNonEmail(memId, Email));
                if (response)
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(ResendFamilyEmailTobeMember));
                return false;
            }
        }

        /// <summary>
        /// Same rule as DeleteFamilyMember: any non-empty response body is success.
        /// </summary>
        public async Task<bool> RemoveOrLeaveFamilyMember(string memberid)
        {
            try
            {
                var response = await _serviceHelper.Delete(URL.Persons.RemoveOrLeaveFamily(memberid));
                if (!string.IsNullOrEmpty(response))
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(RemoveOrLeaveFamilyMember));
                return false;
            }
        }

        /// <summary>
        /// Body-less post keyed only by memId; the bool result is passed through.
        /// </summary>
        public async Task<bool> UpdateFamilyMemberToManager(string memId)
        {
            try
            {

                var response = await _serviceHelper.Post(URL.Persons.UpdateFamilyMemberToManager(memId));
                if (response)
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(UpdateFamilyMemberToManager));
                return false;
            }
        }
        /// <summary>
        /// Reads privacy access for the manager and member pair without a cache flag; null on an
        /// empty response or an exception.
        /// </summary>
        public async Task<FamilyManagementModel> GetFamilyPrivacyAccess(string managerid, string id)
        {
            try
            {
                FamilyManagementModel response = null;

                response = await _serviceHelper.Get<FamilyManagementModel>(URL.Persons.GetFamilyPrivacyAccess(managerid, id));


                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GetFamilyPrivacyAccess));
                return null;
            }
        }

        /// <summary>
        /// A non-empty Delete body means success. UndoDeleteAccount below reverses this with a
        /// PATCH to a separate endpoint.
        /// </summary>
        public async Task<bool> DeleteAccount(string id)
        {
            try
            {
                var response = await _serviceHelper.Delete(URL.Persons.DeleteUser(id));
                if (!string.IsNullOrEmpty(response))
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(DeleteAccount));
                return false;
            }
        }

        public async Task<bool> UndoDeleteAccount(string id)
        {
            try
            {
                // Patch reports success as a bool, passed straight through.
                var response = await _serviceHelper.Patch(URL.Persons.UndoDeleteUser(id));
                if (response)
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(UndoDeleteAccount));
                return false;
            }
        }


        /// <summary>
        /// Despite its name this sends a POST whose body is the DeleteAccountInfo; the reply is a
        /// DeletionDate holding the date as a string, so any parsing is left to the caller.
        /// </summary>
        public async Task<DeletionDate> GetCurrentUserAccountDeleteInforamtion(DeleteAccountInfo deleteAccountInfo)
        {
            try
            {
                var response = await _serviceHelper.Post<DeleteAccountInfo,DeletionDate>(deleteAccountInfo,URL.Persons.DeleteAccountStatus());
                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(GetSignedInUserInforamtion));
                return null;
            }
        }

        /// <summary>
        /// Sends the caller-built multipart content to the upload endpoint for id; the content is
        /// neither disposed nor inspected here.
        /// </summary>
        public async Task<bool> UploadProfileImage(string id,MultipartFormDataContent image)
        {
            try
            {
                var response = await _serviceHelper.UpdateFileUpload(image, URL.Persons.UploadProfilePicture(id));
                if (response)
                    return true;

                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(PersonService), nameof(UploadProfileImage));
                return false;
            }
        }
    }

    /// <summary>
    /// Signed-in user data from GetSignedInUserInforamtion; CurrentUserInfoNew repeats these fields
    /// and adds the basic person record.
    /// </summary>
    public class CurrentUserInfo
    {
        public string Accountid { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LanguageName { get; set; }
        public string NativeLanguage { get; set; }


    }

    public class CurrentUserInfoNew
    {
        public string Accountid { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LanguageName { get; set; }
        public string NativeLanguage { get; set; }

        public BasicProfileDetails person { get; set; }

    }
    /// <summary>
    /// Request body for SearchingForFriends; PageSize and PageIndex choose which slice of results
    /// the server returns.
    /// </summary>
    public class SearchActionModel
    {
        public string SearchTerm { get; set; }
        public string SearchContactType { get; set; }
        public int PageSize { get; set; }
        public int PageIndex { get; set; }

    }
    /// <summary>
    /// Typed identification entry listed in ProfileDetails.Identifications.
    /// </summary>
    public class Identification
    {
        public string Number { get; set; }
        public string IdType { get; set; }
    }

    /// <summary>
    /// Typed phone entry listed in ProfileDetails.PhoneNumbers.
    /// </summary>
    public class Phonenumber
    {
        public string Number { get; set; }
        public string PhoneNumberType { get; set; }
    }

    /// <summary>
    /// Address entry inside ProfileDetails.Addresses; CountryCode is an untyped object, so whatever
    /// JSON value the server sends is kept.
    /// </summary>
    public class Address
    {
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string CityArea { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public string AddressType { get; set; }
        public bool Primary { get; set; }
        public object CountryCode { get; set; }
    }

    /// <summary>
    /// Full profile read by the two profile GETs and written back by SaveDetailsPersonsDetails.
    /// Fields typed object keep whatever JSON value arrives. IsSmoker, IsVerified and
    /// InsurancePolicyExpiryDate are nullable and can stay empty, while DateOfBirth, CreatedOn and
    /// ModifiedOn are plain DateTime and hold DateTime.MinValue when never set.
    /// </summary>
    public class ProfileDetails
    {
        public string Id { get; set; }
        public string AccountId { get; set; }
        public string B2CId { get; set; }
        public string NickName { get; set; }
        public string PhotoUri { get; set; }
        public string NickNamePhotoUri { get; set; }
        public int Age { get; set; }
        public object Country { get; set; }
        public bool IsActive { get; set; }
        public bool IsBlocked { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public object ContactIndex { get; set; }
        public string Title { get; set; }
        public object Website { get; set; }
        public string Gender { get; set; }
        public string GenderIdentity { get; set; }
        public string Source { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string JobTitle { get; set; }
        public string NationalityId { get; set; }
        public string ProfessionId { get; set; }
        public string CountryOfPracticeId { get; set; }
        public string Biography { get; set; }
        public string Ethnicity { get; set; }
        public List<Identification> Identifications { get; set; }
        public string Email { get; set; }
        public object GuardiansEmail { get; set; }
        public List<Phonenumber> PhoneNumbers { get; set; }
        public List<Address> Addresses { get; set; }
        public string CountryOfResidenceId { get; set; }
        public string BloodGroup { get; set; }
        public bool? IsSmoker { get; set; }
        public List<string> PastSurgeries { get; set; }
        public List<object> Conditions { get; set; }
        public string Occupation { get; set; }
        public string InsurancePolicyNumber { get; set; }
        public DateTime? InsurancePolicyExpiryDate { get; set; }
        public string InsuranceCompany { get; set; }
        public List<object> MedicalSpecializationCodes { get; set; }
        public List<MedicalLicens> MedicalLicenses { get; set; }
        public string VerificationCode { get; set; }
        public bool? IsVerified { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string ETag { get; set; }
        public object FendavoPlan { get; set; }
        public List<string> Medications { get; set; }
        public List<string> DrugAllergies { get; set; }
        public List<string> FoodAllergies { get; set; }
        public List<string> OtherAllergies { get; set; }
        public List<WorkInfo> WorkInfos { get; set; }
    }

    /// <summary>
    /// Body for AddPatientToClinic; data carries the scanned text passed in by the caller.
    /// </summary>
    public class QRScannerDetails
    {
        public string data { get; set; }

    }

    public class Workinfo
    {
        public string Hospital { get; set; }
        public string Department { get; set; }
        public string Clinic { get; set; }
    }

    public class Medicallicens
    {
        public string Number { get; set; }
        public string Country { get; set; }
        public DateTime ValidSince { get; set; }
        public DateTime ValidTill { get; set; }
    }

    public class Link
    {
        public string Uri { get; set; }
        public string Relation { get; set; }
        public string Method { get; set; }
        public bool Templated { get; set; }
    }

    /// <summary>
    /// Body for CreateFriendInvitationLink; IncludeInviteeInFriendCircles lists circle ids as
    /// Guids.
    /// </summary>
    public class InviteFriendModel
    {
        public string InvitationType { get; set; }
        public string InvitorAccountId { get; set; }
        public Guid[] IncludeInviteeInFriendCircles { get; set; }
    }

    public class InviteFriendModelResponse
    {
        public string invitationLink { get; set; }
    }
    /// <summary>
    /// The JSON key documents maps onto FriendDocuments, the array SearchingForFriends returns.
    /// </summary>
    public class FriendsSearchResultModel
    {
        [JsonProperty("documents")]
        public DocumentFriends[] FriendDocuments { get; set; }
    }

    /// <summary>
    /// One search hit: a score and a reduced document carrying only id, first name and photo URI.
    /// </summary>
    public class DocumentFriends
    {
        [JsonProperty("score")]
        public double Score { get; set; }

        [JsonProperty("document")]
        public DocumentDocument Document { get; set; }
    }

    public class DocumentDocument
    {
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("photoUri")]
        public string PhotoUri { get; set; }
    }

    public class Subscription
    {
        public string SubscriptionId { get; set; }
        public DateTime? SubscriptionExpiryDate { get; set; }
        public int TotalLicenses { get; set; }
        public int DispensedLicenses { get; set; }
    }

    /// <summary>
    /// License entry used by ProfileDetails; the attachment travels as a Base64 string with its
    /// file name.
    /// </summary>
    public class MedicalLicens
    {
        public string Number { get; set; }
        public string Country { get; set; }
        public DateTime ValidSince { get; set; }
        public DateTime ValidTill { get; set; }
        public string Base64Attachment { get; set; }
        public string AttachmentName { get; set; }
    }

    /// <summary>
    /// Work entry used by ProfileDetails.WorkInfos.
    /// </summary>
    public class WorkInfo
    {
        public string Hospital { get; set; }
        public string Department { get; set; }
        public string Clinic { get; set; }
        public string Branch { get; set; }
    }


    /// <summary>
    /// Wrapper returned by GetPersonBasicInformation; the same BasicProfileDetails is nested in
    /// CurrentUserInfoNew.
    /// </summary>
    public class BasicProfileDetailsResponse
    {
       public BasicProfileDetails person { get; set; }
    }

    /// <summary>
    /// Short profile used by the basic-profile read and the new signed-in-user read.
    /// </summary>
    public class BasicProfileDetails 
    {
        public string FirstName { get; set; }
        public string Email { get; set; }
        public bool IsActive { get; set; }
        public bool IsBlocked { get; set; }
        public int Age { get; set; }
        public string PhotoUri { get; set; }
        public string Gender { get; set; }
        public DateTime dateOfBirth { get; set; }
    }

    /// <summary>
    /// Reply to both family-member create calls; the V2 call returns it whole, the older one only
    /// its id.
    /// </summary>
    public class GetUserId
    {
        public string id { get; set; }

        public string status { get; set; }
    }

    /// <summary>
    /// Body posted by GetCurrentUserAccountDeleteInforamtion.
    /// </summary>
    public class DeleteAccountInfo
    {
        public string b2cId { get; set; }

        public string email { get; set; }

        public string extension { get; set; }
    }

    /// <summary>
    /// value keeps the date as the server formatted it; nothing here parses it.
    /// </summary>
    public class DeletionDate 
    {
        public string value { get; set; }
    }

}
