/*
 * Maps each persons, family, group and invitation operation to its URL. Each URL joins the
 * inherited BaseUrl, the persons segment read from Helper.CacheStorageHelper at each call, and a
 * fixed path. Ids, emails, scopes and status values are inserted unescaped. Most ids go in the
 * path, while scope and status go in the query, except in GetFamilyMembersByScope, where scope is
 * a path segment. No state is kept, and several methods return the same string for different
 * operations.
 */
namespace Fendavo.Mobile.Models
{
    public class Persons : URL
    {
        /// <summary>
        /// A call with one argument resolves to the single-parameter GetPersonsByPersonId below,
        /// because C# overload resolution prefers the candidate that needs no default value. This
        /// overload runs only when the scope is passed explicitly, and then "?scope=" is always
        /// appended.
        /// </summary>
        public string GetPersonsByPersonId(string CurrentUserId, string QoptionalFamilyType = "")
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/" + CurrentUserId + "/persons?scope=" + QoptionalFamilyType;
        }

        public string GetPersonsByPersonId(string CurrentUserId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/" + CurrentUserId + "/persons";
        }

        /// <summary>
        /// GetFamilyOwner, DeleteMemberById, SaveProfileDetails and DeleteUser all build
        /// "/persons/{id}"; for id "p1" each returns BaseUrl, the segment and "/persons/p1".
        /// </summary>
        public string GetFamilyOwner(string CurrentUserId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/" + CurrentUserId;
        }

        public string GetFamilyOwnerMe()
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/me";
        }

        public string CreatePersonByPersonId(string CurrentUserId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/" + CurrentUserId + "/persons";
        }

        /// <summary>
        /// The email becomes the last path segment as given, with no encoding applied here. The
        /// same holds for the email arguments of ResendFamilyEmail, AcceptInvitation,
        /// ResentFamilyEmailToBeMember and UpdateFamilyMemberFromNonEmail.
        /// </summary>
        public string ResendGuardianEmail(string GuardianEmail)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/resendguardianemail/" + GuardianEmail;
        }

        public string ResendFamilyEmail(string Email)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/resendfamilyemail/" + Email;
        }

        public string AcceptInvitation(string CurrentUserEmail)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/invitations/" + CurrentUserEmail;
        }

        /// <summary>
        /// The URL is rebuilt on each read, and the empty private setter discards any assigned
        /// value; the same applies to the other properties with that setter.
        /// </summary>
        public string PersonsSearch
        {
            get => BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/search";
            private set { }
        }

        public string InviteFriends
        {
            get => BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/invitations";
            private set { }
        }

        public string GetBasicProfilePersonsByPersonId(string CurrentUserId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/" + CurrentUserId + "/basicprofile";
        }

        public string ResendVerificationEmail
        {
            get => BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/resendverificationemail";
            private set { }
        }

        public string DeleteMemberById(string MemberId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/" + MemberId;
        }

        public string SaveProfileDetails(string Id)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/" + Id;
        }

        public string GetCurrentUserInforamtion()
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/currentuser";
        }

        public string GetCurrentUserInforamtionNew()
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/userinfo";
        }

        public string DeleteUser(string id)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/" + id;
        }

        /// <summary>
        /// Builds DeleteUser's "/persons/{id}" with "/V2" added, so id "p1" gives
        /// ".../persons/p1/V2".
        /// </summary>
        public string UndoDeleteUser(string id)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/persons/" + id + "/V2";
        }

        /// <summary>
        /// Takes no id; the path "/graph/extensions" sits under the persons segment.
        /// </summary>
        public string DeleteAccountStatus()
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/graph/extensions";
        }

        /// <summary>
        /// Here scope is a query value, so Id "f1" with scope "all" gives
        /// ".../family/f1?scope=all".
        /// </summary>
        public string GetFamilyMemberByIdAndScope(string Id, string scope)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/family/" + Id + "?scope=" +scope;
        }

        public string GetFamilyMemberById(string Id)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/family/" + Id;
        }

        public string GetFamilyMembersByScope(string scope)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/groups/" + scope + "/members";
        }
        public string GetFamilyAllMemberByManager(string managerId, string memberId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/family/" + managerId + "/getMyFamilyMembers/"+ memberId;
        }

        public string CreateFamilyMemberToMyFamily(string Id)
        {
            return BaseUrl +Helper.CacheStorageHelper.PersonsBaseUrl + "/family/" +Id+ "/addmember";
        }

        public string CreateFamilyMemberToMyFamilyV2(string Id)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/groups/members/myFamily";

        }
        public string AddPatientToClinic()
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/groups/patientonboarding";

        }

        /// <summary>
        /// The manager and member ids go in the path and permissionStatus goes in the query. For
        /// example, managerid "m1", memberid "c1" and permissionStatus "granted" give
        /// ".../family/m1/switchaccess/c1?status=granted".
        /// </summary>
        public string GiveAccessAndCreateSwitchProfile(string managerid, string memberid, string permissionStatus)
        {
            return BaseUrl +Helper.CacheStorageHelper.PersonsBaseUrl + "/family/" +managerid+ "/switchaccess/"+memberid+"?status="+ permissionStatus;
        }

        public string ResentFamilyEmailToBeMember(string memberid, string email)
        {
            return BaseUrl +Helper.CacheStorageHelper.PersonsBaseUrl + "/family/" +memberid+ "/resendfamilyinvitation/"+email;
        }
        public string UpdateFamilyMemberFromNonEmail(string memberid, string email)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/family/" + memberid + "/addEmailAddress/" + email;
        }

        public string RemoveOrLeaveFamily(string memberId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/family/removemember/" + memberId;
        }

        public string UpdateFamilyMemberToManager(string memberid)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/family/updgradeMemberToManager/"+ memberid;
        }

        public string GetFamilyPrivacyAccess(string managerid, string Id)
        {
            return BaseUrl + Helper.CacheStorageHelper.PersonsBaseUrl + "/family/" +managerid+ "/getprivacyaccess/"+Id;
        }

        /// <summary>
        /// Interpolation gives the same shape as the concatenations above: BaseUrl, the persons
        /// segment, then "/persons/{id}/photo".
        /// </summary>
        public string UploadProfilePicture(string id)
        {
            return $"{BaseUrl}{Helper.CacheStorageHelper.PersonsBaseUrl}/persons/{id}/photo";
        }

    }
}
