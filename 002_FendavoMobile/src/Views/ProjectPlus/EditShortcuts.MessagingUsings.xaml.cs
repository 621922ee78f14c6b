using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls;
using CommunityToolkit.Mvvm.Messaging;

namespace Fendavo.Mobile.Views.ProjectPlus
{
    public partial class EditShortcuts : CustomPageNew
    {
    }

    
}
