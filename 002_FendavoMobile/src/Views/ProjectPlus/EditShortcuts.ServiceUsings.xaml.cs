using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Components;
using PhoneNumbers;
using RestSharp;
using Newtonsoft.Json;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Inputs;
using Microsoft.Azure.Cosmos;

namespace Fendavo.Mobile.Views.ProjectPlus
{
    public partial class EditShortcuts : CustomPageNew
    {
    }
}
