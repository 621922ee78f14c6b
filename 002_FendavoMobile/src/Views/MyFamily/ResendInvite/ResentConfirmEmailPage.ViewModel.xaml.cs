/*
 * Backs a popup in which the user confirms or corrects a family member's email address and resends
 * their invitation. OnNavigatedTo copies the email, member id and a relation flag from the
 * navigation parameters into bindable properties. ConfirmCommand validates the email, shows the
 * outcome through BorderColor and ErrorMessage, then calls one of two person-service methods
 * depending on the flag, closing the popup when the call reports success. CancelCommand closes the
 * popup without any service call. Every setter raises PropertyChanged only when the value actually
 * changes.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Services;
using banditoth.MAUI.Multilanguage.Interfaces;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Prism.Navigation;
using Microsoft.Maui.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Fendavo.Mobile.IServices;

namespace Fendavo.Mobile.Views.MyFamily.ResendInvite;

public class ResentConfirmEmailPageViewModel : ViewModelBase, INotifyPropertyChanged
{

    #region propertychanged
    new public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name, so the setters call this with no
    /// argument.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        // make sure only to call this if the value has actually changed!
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    private readonly IPopupPageNavigation popupNavigation;
    private readonly ITranslator translator1;

    public ResentConfirmEmailPageViewModel(INavigationService navigation,
        IPopupPageNavigation navigation1,
        ITranslator translator) : base(navigation)
    {
        popupNavigation = navigation1;
        translator1 = translator;
    }

    /// <summary>
    /// Starts at the default colour; ConfirmCommand switches it to the error colour on bad input
    /// and back on valid input.
    /// </summary>
    string borderColor = "#42BFB5";
    public string BorderColor
    {
        get => borderColor;
        set
        {
            // Ordinal comparison, so assigning an identical string raises no notification.
            if (string.Equals(borderColor, value, StringComparison.Ordinal))
                return;

            borderColor = value;

            OnPropertyChanged();
        }
    }

    string emailaddress;
    public string EmailAddress
    {
        get => emailaddress;
        set
        {
            if (string.Equals(emailaddress, value, StringComparison.Ordinal))
                return;

            emailaddress = value;
            OnPropertyChanged();
        }
    }

    string errormessage;
    public string ErrorMessage
    {
        get => errormessage;
        set
        {
            if (string.Equals(errormessage, value, StringComparison.Ordinal))
                return;

            errormessage = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Chooses the ConfirmCommand branch: true resends the membership email, false updates the
    /// email of a member who had none.
    /// </summary>
    bool memberrelationfamilymember;
    public bool MemberRelationFamilyMember
    {
        get => memberrelationfamilymember;
        set
        {
            if (memberrelationfamilymember == value)
                return;

            memberrelationfamilymember = value;
            OnPropertyChanged();
        }
    }

    string memberId;
    public string MemberId
    {
        get => memberId;
        set
        {
            if (string.Equals(memberId, value, StringComparison.Ordinal))
                return;

            memberId = value;
            OnPropertyChanged();
        }
    }


    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        // Each key is optional; a missing key or a value of the wrong type leaves the property at
        // its previous value.
        if(parameters?.ContainsKey("MemberEmailId") == true)
        {
            var memberemail = parameters["MemberEmailId"] as string;
            if(memberemail != null)
            {
                EmailAddress = memberemail;
            }
        }

        if (parameters?.ContainsKey("MemberRelationFamilyMember") == true)
        {
            var memberrelation = parameters["MemberRelationFamilyMember"];
            // Only a boxed bool is accepted, so a string such as "true" is ignored.
            if(memberrelation is bool)
            {
                var mr = (bool)memberrelation;
                MemberRelationFamilyMember = mr;
            }

        }

        if (parameters?.ContainsKey("MemberId") == true)
        {
            var memberID = parameters["MemberId"] as string;
            if (memberID != null)
            {
                MemberId = memberID;
            }
        }

        // Puts this view model under "ClassName" before handing the parameters to the base class.
        parameters.Add("ClassName", this);

        base.OnNavigatedTo(parameters);
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex) { AppCenterHelper.TrackCrashes(ex, "ResentConfirmEmailPageViewModel", "OnNavigatedFrom"); }
    }

    /// <summary>
    /// Validating email format
    /// </summary>
    /// <param name="emailaddress"></param>
    /// <returns></returns>
    public bool IsEamilValid(string emailaddress)
    {
        // The MailAddress constructor throws FormatException for unparsable text, which becomes
        // false; other exception types are not caught here.
        try
        {
            //To check email format
            var addr = new System.Net.Mail.MailAddress(emailaddress);
            return true;
        }
        catch(System.FormatException ex)
        {
            return false;
        }
    }

    /// <summary>
    /// Expression-bodied, so each read of the property builds a new Command.
    /// </summary>
    public ICommand CancelCommand => new Command(async () =>
    {
        AppCenterHelper.AddTrackEvent("Cancel button pressed from Resent Confirmation Email");
        await popupNavigation.GoBackAsync();
    });

    public ICommand ConfirmCommand => new Command(async () =>
    {
        AppCenterHelper.AddTrackEvent("Confirm button pressed in Resent Email Confirmation");
        // Empty or whitespace-only input shows the "required" message and makes no service call.
        if (string.IsNullOrWhiteSpace(EmailAddress))
        {
            BorderColor = "#FF0000";
            ErrorMessage = translator1.GetTranslation("ErrorMessageEmailRequired");
        }
        else
        {
            string patternemail = @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$";
            Regex mailvalidate = new Regex(patternemail);
            if (mailvalidate.Match(EmailAddress).Success)
            {
                BorderColor = "#42BFB5";
                ErrorMessage = string.Empty;

                if (MemberRelationFamilyMember)
                {
                    var resendEmail = await ServiceManager.Instance.PersonService.ResendFamilyEmailTobeMember(MemberId,EmailAddress);
                    // When the service returns false the popup stays open and no error message is
                    // set.
                    if(resendEmail)
                    {
                        await popupNavigation.GoBackAsync();
                    }
                }
                else
                {
                    var updateEmail = await ServiceManager.Instance.PersonService.UpdateFamilyMemberFromNonEmail(MemberId, EmailAddress);
                    if(updateEmail)
                    {
                        // Unlike the resend path, this one returns "GoBack" = true to the page
                        // underneath.
                        await popupNavigation.GoBackAsync(new NavigationParameters
                        {
                            { "GoBack", true }
                        });
                    }
                }
            }
            else
            {
                BorderColor = "#FF0000";
                ErrorMessage = translator1.GetTranslation("ErrorMessageInvalidEmailAddress");
            }
        }
    });
}
