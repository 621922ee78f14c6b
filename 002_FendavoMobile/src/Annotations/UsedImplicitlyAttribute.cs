using System;

namespace Fendavo.Mobile.Annotations
{
    /// <summary>
    /// Marks a symbol that is used only implicitly (by reflection, XAML or the container), so code
    /// analysis does not report it as unused.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
