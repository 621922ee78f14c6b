namespace Fendavo.Mobile.TranslationResources {
    internal partial class Translations {
        
        internal static string Worldnotobaccoday {
            get {
                return ResourceManager.GetString("Worldnotobaccoday", resourceCulture);
            }
        }

        internal static string Worldosteoporosisday {
            get {
                return ResourceManager.GetString("Worldosteoporosisday", resourceCulture);
            }
        }

        internal static string WorldParkinson_sDay {
            get {
                return ResourceManager.GetString("WorldParkinson'sDay", resourceCulture);
            }
        }

        internal static string Worldpneumoniaday {
            get {
                return ResourceManager.GetString("Worldpneumoniaday", resourceCulture);
            }
        }

        internal static string Worldprematurityday {
            get {
                return ResourceManager.GetString("Worldprematurityday", resourceCulture);
            }
        }

        internal static string Worldsightday {
            get {
                return ResourceManager.GetString("Worldsightday", resourceCulture);
            }
        }

        internal static string WorldStrokeDay {
            get {
                return ResourceManager.GetString("WorldStrokeDay", resourceCulture);
            }
        }

        internal static string Worried {
            get {
                return ResourceManager.GetString("Worried", resourceCulture);
            }
        }
        
        internal static string Worriedtitle {
            get {
                return ResourceManager.GetString("Worriedtitle", resourceCulture);
            }
        }
        
        internal static string Wow {
            get {
                return ResourceManager.GetString("Wow", resourceCulture);
            }
        }
        
        internal static string Wrapameasuringtapearoundtheheadswidestarea {
            get {
                return ResourceManager.GetString("Wrapameasuringtapearoundtheheadswidestarea", resourceCulture);
            }
        }
        
        internal static string Write {
            get {
                return ResourceManager.GetString("Write", resourceCulture);
            }
        }
        
        internal static string WriteMessage {
            get {
                return ResourceManager.GetString("WriteMessage", resourceCulture);
            }
        }
        
        internal static string WriteUsYourRequest {
            get {
                return ResourceManager.GetString("WriteUsYourRequest", resourceCulture);
            }
        }
        
        internal static string WritingComment {
            get {
                return ResourceManager.GetString("WritingComment", resourceCulture);
            }
        }
        
        internal static string WTF {
            get {
                return ResourceManager.GetString("WTF", resourceCulture);
            }
        }
        
        internal static string WTH {
            get {
                return ResourceManager.GetString("WTH", resourceCulture);
            }
        }
        
        internal static string X_rays {
            get {
                return ResourceManager.GetString("X-rays", resourceCulture);
            }
        }
        
        internal static string X10_12L {
            get {
                return ResourceManager.GetString("X10^12L", resourceCulture);
            }
        }
        
        internal static string X10_9L {
            get {
                return ResourceManager.GetString("X10^9L", resourceCulture);
            }
        }
        
        internal static string X1012L {
            get {
                return ResourceManager.GetString("X1012L", resourceCulture);
            }
        }
        
        internal static string Y1 {
            get {
                return ResourceManager.GetString("Y1", resourceCulture);
            }
        }
        
        internal static string Yay {
            get {
                return ResourceManager.GetString("Yay", resourceCulture);
            }
        }
        
        internal static string Yeah_ {
            get {
                return ResourceManager.GetString("Yeah!", resourceCulture);
            }
        }
        
        internal static string Year {
            get {
                return ResourceManager.GetString("Year", resourceCulture);
            }
        }
        
        internal static string Year1 {
            get {
                return ResourceManager.GetString("Year1", resourceCulture);
            }
        }
        
        internal static string Year2 {
            get {
                return ResourceManager.GetString("Year2", resourceCulture);
            }
        }
        
        internal static string Years {
            get {
                return ResourceManager.GetString("Years", resourceCulture);
            }
        }
        
        internal static string Yelling {
            get {
                return ResourceManager.GetString("Yelling", resourceCulture);
            }
        }
        
        internal static string YellowCard_Soccer {
            get {
                return ResourceManager.GetString("YellowCard,Soccer", resourceCulture);
            }
        }
        
        internal static string Yemen {
            get {
                return ResourceManager.GetString("Yemen", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        internal static string Yes_ {
            get {
                return ResourceManager.GetString("Yes!", resourceCulture);
            }
        }
        
        internal static string Yes1 {
            get {
                return ResourceManager.GetString("Yes1", resourceCulture);
            }
        }
        
        internal static string Yes2 {
            get {
                return ResourceManager.GetString("Yes2", resourceCulture);
            }
        }
        
        internal static string Yes3 {
            get {
                return ResourceManager.GetString("Yes3", resourceCulture);
            }
        }
        
        internal static string YesConfirm {
            get {
                return ResourceManager.GetString("YesConfirm", resourceCulture);
            }
        }
        
        internal static string YesQuestionnaire {
            get {
                return ResourceManager.GetString("YesQuestionnaire", resourceCulture);
            }
        }
        
        internal static string Yesterday {
            get {
                return ResourceManager.GetString("Yesterday", resourceCulture);
            }
        }
        
        internal static string You {
            get {
                return ResourceManager.GetString("You", resourceCulture);
            }
        }
        
        internal static string You_regoingdown_ {
            get {
                return ResourceManager.GetString("You'regoingdown!", resourceCulture);
            }
        }
        
        internal static string You_vemadetoomanyincorrectattempts_Pleasetryagainlater_ {
            get {
                return ResourceManager.GetString("You'vemadetoomanyincorrectattempts.Pleasetryagainlater.", resourceCulture);
            }
        }
        
        internal static string You_vemadetoomanyincorrectattempts_Pleasetryagainlater_1 {
            get {
                return ResourceManager.GetString("You'vemadetoomanyincorrectattempts.Pleasetryagainlater.1", resourceCulture);
            }
        }
        
        internal static string You_vemadetoomanyincorrectattempts_Pleasetryagainlater_2 {
            get {
                return ResourceManager.GetString("You'vemadetoomanyincorrectattempts.Pleasetryagainlater.2", resourceCulture);
            }
        }
        
        internal static string Youarealreadyregistered_pleasepressthebackbuttonandsignininstead_ {
            get {
                return ResourceManager.GetString("Youarealreadyregistered,pleasepressthebackbuttonandsignininstead.", resourceCulture);
            }
        }
        
        internal static string Youarealreadyregistered_pleasepressthebackbuttonandsignininstead_1 {
            get {
                return ResourceManager.GetString("Youarealreadyregistered,pleasepressthebackbuttonandsignininstead.1", resourceCulture);
            }
        }
        
        internal static string YouAreJustAFewStepsAwayFromCompletingYourClinicProfile {
            get {
                return ResourceManager.GetString("YouAreJustAFewStepsAwayFromCompletingYourClinicProfile", resourceCulture);
            }
        }
        
        internal static string YouAreNotAdminOfThisConversation {
            get {
                return ResourceManager.GetString("YouAreNotAdminOfThisConversation", resourceCulture);
            }
        }
        
        internal static string YouAreNotAMemberOfThisConversation {
            get {
                return ResourceManager.GetString("YouAreNotAMemberOfThisConversation", resourceCulture);
            }
        }
        
        internal static string youarewelcome {
            get {
                return ResourceManager.GetString("youarewelcome", resourceCulture);
            }
        }
        
        internal static string YouCanDeleteJustYourOwnCircles {
            get {
                return ResourceManager.GetString("YouCanDeleteJustYourOwnCircles", resourceCulture);
            }
        }
        
        internal static string youcandoit {
            get {
                return ResourceManager.GetString("youcandoit", resourceCulture);
            }
        }
        
        internal static string YouCanFindItInTheNewlyCreatedFolderNamed {
            get {
                return ResourceManager.GetString("YouCanFindItInTheNewlyCreatedFolderNamed", resourceCulture);
            }
        }
        
        internal static string YouCannnotRemoveAnAdministrator {
            get {
                return ResourceManager.GetString("YouCannnotRemoveAnAdministrator", resourceCulture);
            }
        }
        
        internal static string YouCannotAddMembersInEveryoneCircle {
            get {
                return ResourceManager.GetString("YouCannotAddMembersInEveryoneCircle", resourceCulture);
            }
        }
        
        internal static string YouCannotDeclineYouAreAlreadyFriendOrConnectionNotExists {
            get {
                return ResourceManager.GetString("YouCannotDeclineYouAreAlreadyFriendOrConnectionNotExists", resourceCulture);
            }
        }
        
        internal static string YouCanNotDeleteThisMemberFromSupporters {
            get {
                return ResourceManager.GetString("YouCanNotDeleteThisMemberFromSupporters", resourceCulture);
            }
        }
        
        internal static string YouCanNotEditSupportersOrEveryone {
            get {
                return ResourceManager.GetString("YouCanNotEditSupportersOrEveryone", resourceCulture);
            }
        }
        
        internal static string YouCannotRemoveThisMember {
            get {
                return ResourceManager.GetString("YouCannotRemoveThisMember", resourceCulture);
            }
        }
        
        internal static string YouCanOnlyCommentOnYourOwnOrFriendsPosts {
            get {
                return ResourceManager.GetString("YouCanOnlyCommentOnYourOwnOrFriendsPosts", resourceCulture);
            }
        }
        
        internal static string YouCanOnlyEditYourOwnCircles {
            get {
                return ResourceManager.GetString("YouCanOnlyEditYourOwnCircles", resourceCulture);
            }
        }
        
        internal static string YouCantDeleteThisCircle {
            get {
                return ResourceManager.GetString("YouCantDeleteThisCircle", resourceCulture);
            }
        }
        
        internal static string YouDoNotHaveAnyProxy {
            get {
                return ResourceManager.GetString("YouDoNotHaveAnyProxy", resourceCulture);
            }
        }
        
        internal static string Youdonthaveanaccountyet {
            get {
                return ResourceManager.GetString("Youdonthaveanaccountyet", resourceCulture);
            }
        }
        
        internal static string YouDontHaveAnyAvailableSpacePleaseUpgradeYourSubscription {
            get {
                return ResourceManager.GetString("YouDontHaveAnyAvailableSpacePleaseUpgradeYourSubscription", resourceCulture);
            }
        }
        
        internal static string YouDontHavePermission {
            get {
                return ResourceManager.GetString("YouDontHavePermission", resourceCulture);
            }
        }
        
        internal static string YouHaveAlreadyAddedThisDose {
            get {
                return ResourceManager.GetString("YouHaveAlreadyAddedThisDose", resourceCulture);
            }
        }
        
        internal static string YouHaveBeenRemoved {
            get {
                return ResourceManager.GetString("YouHaveBeenRemoved", resourceCulture);
            }
        }
        
        internal static string Youhavesuccessfullyaddedthefollowing {
            get {
                return ResourceManager.GetString("Youhavesuccessfullyaddedthefollowing", resourceCulture);
            }
        }
        
        internal static string Youhavetobeasubscribertoenjoyadd_ons_ {
            get {
                return ResourceManager.GetString("Youhavetobeasubscribertoenjoyadd-ons.", resourceCulture);
            }
        }
        
        internal static string Youmademyday {
            get {
                return ResourceManager.GetString("Youmademyday", resourceCulture);
            }
        }
        
        internal static string Youmatteralottous_patients_ {
            get {
                return ResourceManager.GetString("Youmatteralottous(patients)", resourceCulture);
            }
        }
        
        internal static string YouNeedToSelectTags {
            get {
                return ResourceManager.GetString("YouNeedToSelectTags", resourceCulture);
            }
        }
        
        internal static string YouNeedToUpgradeYourSubscription {
            get {
                return ResourceManager.GetString("YouNeedToUpgradeYourSubscription", resourceCulture);
            }
        }
        
        internal static string YoungAdult {
            get {
                return ResourceManager.GetString("YoungAdult", resourceCulture);
            }
        }
        
        internal static string Youraccounthasbeenlocked_Contactyoursupportpersontounlockit_thentryagain_ {
            get {
                return ResourceManager.GetString("Youraccounthasbeenlocked.Contactyoursupportpersontounlockit,thentryagain.", resourceCulture);
            }
        }
        
        internal static string Youraccountistemporarilylockedtopreventunauthorizeduse_Tryagainlater_ {
            get {
                return ResourceManager.GetString("Youraccountistemporarilylockedtopreventunauthorizeduse.Tryagainlater.", resourceCulture);
            }
        }
        
        internal static string Yourcontractionstitle {
            get {
                return ResourceManager.GetString("Yourcontractionstitle", resourceCulture);
            }
        }
        
        internal static string Yourdailylevelofactivity {
            get {
                return ResourceManager.GetString("Yourdailylevelofactivity", resourceCulture);
            }
        }
        
        internal static string Yourdateofbirth_ {
            get {
                return ResourceManager.GetString("Yourdateofbirth.", resourceCulture);
            }
        }
        
        internal static string Yourdateofbirth_1 {
            get {
                return ResourceManager.GetString("Yourdateofbirth.1", resourceCulture);
            }
        }
        
        internal static string YourEmailCantBeSend {
            get {
                return ResourceManager.GetString("YourEmailCantBeSend", resourceCulture);
            }
        }
        
        internal static string YoureOnYourWayToTakeControl {
            get {
                return ResourceManager.GetString("YoureOnYourWayToTakeControl", resourceCulture);
            }
        }
        
        internal static string YourFilesHaveBeenAdded {
            get {
                return ResourceManager.GetString("YourFilesHaveBeenAdded", resourceCulture);
            }
        }
        
        internal static string Yourgivenname_alsoknownasfirstname__ {
            get {
                return ResourceManager.GetString("Yourgivenname(alsoknownasfirstname).", resourceCulture);
            }
        }
        
        internal static string Yourgivenname_alsoknownasfirstname__1 {
            get {
                return ResourceManager.GetString("Yourgivenname(alsoknownasfirstname).1", resourceCulture);
            }
        }
        
        internal static string Yourmedicalrecordswillbesharedwithyourdoctor {
            get {
                return ResourceManager.GetString("Yourmedicalrecordswillbesharedwithyourdoctor", resourceCulture);
            }
        }
        
        internal static string YourpasswordhasbeensetPlease_0_clickheretologin_1_ {
            get {
                return ResourceManager.GetString("YourpasswordhasbeensetPlease{0}clickheretologin{1}", resourceCulture);
            }
        }
        
        internal static string Yourpasswordisincorrect_ {
            get {
                return ResourceManager.GetString("Yourpasswordisincorrect.", resourceCulture);
            }
        }
        
        internal static string Yourpasswordmusthaveallofthefollowing_ {
            get {
                return ResourceManager.GetString("Yourpasswordmusthaveallofthefollowing:", resourceCulture);
            }
        }
        
        internal static string Yourpasswordmusthaveallofthefollowing_1 {
            get {
                return ResourceManager.GetString("Yourpasswordmusthaveallofthefollowing:1", resourceCulture);
            }
        }
        
        internal static string Yourpasswordmusthaveallofthefollowing_2 {
            get {
                return ResourceManager.GetString("Yourpasswordmusthaveallofthefollowing:2", resourceCulture);
            }
        }
        
        internal static string Yourpasswordmusthaveatleast_0_ofthefollowing_ {
            get {
                return ResourceManager.GetString("Yourpasswordmusthaveatleast{0}ofthefollowing:", resourceCulture);
            }
        }
        
        internal static string Yourpasswordmusthaveatleast_0_ofthefollowing_1 {
            get {
                return ResourceManager.GetString("Yourpasswordmusthaveatleast{0}ofthefollowing:1", resourceCulture);
            }
        }
        
        internal static string Yourpasswordmusthaveatleast_0_ofthefollowing_2 {
            get {
                return ResourceManager.GetString("Yourpasswordmusthaveatleast{0}ofthefollowing:2", resourceCulture);
            }
        }
        
        internal static string Yourpasswordmusthaveatleast_0_ofthefollowing_3 {
            get {
                return ResourceManager.GetString("Yourpasswordmusthaveatleast{0}ofthefollowing:3", resourceCulture);
            }
        }
        
        internal static string Yourpasswordmusthaveatleast_0_ofthefollowing_4 {
            get {
                return ResourceManager.GetString("Yourpasswordmusthaveatleast{0}ofthefollowing:4", resourceCulture);
            }
        }
        
        internal static string Yourpasswordmusthaveatleast_0_ofthefollowing_5 {
            get {
                return ResourceManager.GetString("Yourpasswordmusthaveatleast{0}ofthefollowing:5", resourceCulture);
            }
        }
        
        internal static string Yourpasswordwassuccessfulyupdated {
            get {
                return ResourceManager.GetString("Yourpasswordwassuccessfulyupdated", resourceCulture);
            }
        }
        
        internal static string YourresetlinkisexpiredPleasegenerateanewone {
            get {
                return ResourceManager.GetString("YourresetlinkisexpiredPleasegenerateanewone", resourceCulture);
            }
        }
        
        internal static string YourRiskOfFattyLiverIsHigh {
            get {
                return ResourceManager.GetString("YourRiskOfFattyLiverIsHigh", resourceCulture);
            }
        }
        
        internal static string YourRiskOfFattyLiverIsLow {
            get {
                return ResourceManager.GetString("YourRiskOfFattyLiverIsLow", resourceCulture);
            }
        }
        
        internal static string YoursaveddoctorwillappearunderMyDoctors {
            get {
                return ResourceManager.GetString("YoursaveddoctorwillappearunderMyDoctors", resourceCulture);
            }
        }
        
        internal static string Yoursurname_alsoknownasfamilynameorlastname__ {
            get {
                return ResourceManager.GetString("Yoursurname(alsoknownasfamilynameorlastname).", resourceCulture);
            }
        }
        
        internal static string Yoursurname_alsoknownasfamilynameorlastname__1 {
            get {
                return ResourceManager.GetString("Yoursurname(alsoknownasfamilynameorlastname).1", resourceCulture);
            }
        }
        
        internal static string YourValueIsInvalidAndShouldBeBetween {
            get {
                return ResourceManager.GetString("YourValueIsInvalidAndShouldBeBetween", resourceCulture);
            }
        }
        
        internal static string YouShouldAddSomeTags {
            get {
                return ResourceManager.GetString("YouShouldAddSomeTags", resourceCulture);
            }
        }
        
        internal static string YouShouldBeOlderThan21 {
            get {
                return ResourceManager.GetString("YouShouldBeOlderThan21", resourceCulture);
            }
        }
        
        internal static string YouWith {
            get {
                return ResourceManager.GetString("YouWith", resourceCulture);
            }
        }
        
        internal static string Zambia {
            get {
                return ResourceManager.GetString("Zambia", resourceCulture);
            }
        }
        
        internal static string Zimbabwe {
            get {
                return ResourceManager.GetString("Zimbabwe", resourceCulture);
            }
        }
        
        internal static string ZipCode {
            get {
                return ResourceManager.GetString("ZipCode", resourceCulture);
            }
        }
        
        internal static string Zombie {
            get {
                return ResourceManager.GetString("Zombie", resourceCulture);
            }
        }
    }
}
