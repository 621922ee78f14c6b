/*
 * Holds one family member's display details and access flag for binding in a Prism MVVM view. Each
 * string property stores a new value and raises a change notification only when the value differs
 * by ordinal comparison, so bound views are not told about non-changes. The access flag is stored
 * through Prism's SetProperty.
 */
using System;
using Prism.Mvvm;

namespace Fendavo.Mobile.Views.MyFamily.MemberDetails;

public class FamilyMemberAccessModel : BindableBase
{
    private string _fullName;
    private string _imageUri;
    private string _relation;
    private string _email;
    private string _familyMemberAccountId;
    private bool _IsAccessEnabled;
    private string _b2CId;

    public string FullName
    {
        get => _fullName;
        set
        {
            // Ordinal comparison is case-sensitive, so changing "mom" to "Mom" raises an event,
            // while setting null over null raises nothing.
            if (!string.Equals(_fullName, value, StringComparison.Ordinal))
            {
                _fullName = value;
                OnPropertyChanged(nameof(FullName));
            }
        }
    }
    public string ImageUri
    {
        get => _imageUri;
        set
        {
            if (!string.Equals(_imageUri, value, StringComparison.Ordinal))
            {
                _imageUri = value;
                OnPropertyChanged(nameof(ImageUri));
            }
        }
    }
    public string Relation
    {
        get => _relation;
        set
        {
            if (!string.Equals(_relation, value, StringComparison.Ordinal))
            {
                _relation = value;
                OnPropertyChanged(nameof(Relation));
            }
        }
    }
    public string Email
    {
        get => _email;
        set
        {
            if (!string.Equals(_email, value, StringComparison.Ordinal))
            {
                _email = value;
                OnPropertyChanged(nameof(Email));
            }
        }
    }
    public string FamilyMemberAccountId
    {
        get => _familyMemberAccountId;
        set
        {
            if (!string.Equals(_familyMemberAccountId, value, StringComparison.Ordinal))
            {
                _familyMemberAccountId = value;
                OnPropertyChanged(nameof(FamilyMemberAccountId));
            }
        }
    }
    public string B2CId
    {
        get => _b2CId;
        set
        {
            if (!string.Equals(_b2CId, value, StringComparison.Ordinal))
            {
                _b2CId = value;
                OnPropertyChanged(nameof(B2CId));
            }
        }
    }
    public bool IsAccessEnabled
    {
        get => _IsAccessEnabled;
        set
        {
            // When the value is unchanged, this returns before SetProperty runs. Otherwise
            // SetProperty stores the value and raises PropertyChanged with the caller's name,
            // IsAccessEnabled.
            if (_IsAccessEnabled == value)
            {
                return;
            }

            SetProperty(ref _IsAccessEnabled, value);
        }
    }
}
