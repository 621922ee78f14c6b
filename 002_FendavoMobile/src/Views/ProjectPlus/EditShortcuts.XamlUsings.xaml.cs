using Fendavo.Mobile.Components;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Internals;

namespace Fendavo.Mobile.Views.ProjectPlus;

public partial class EditShortcuts : CustomPageNew
{
}
