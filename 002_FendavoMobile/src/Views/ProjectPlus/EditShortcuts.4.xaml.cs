using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls;
using CommunityToolkit.Mvvm.Messaging;
using Fendavo.Mobile.Helpers;

namespace Fendavo.Mobile.Views.ProjectPlus
{
    public partial class EditShortcuts : CustomPageNew
    {
    }

    
}
