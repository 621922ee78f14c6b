using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Effects
{
    /// <summary>
    /// Sets the text of the keyboard's return key; the platform effect applies it on the device.
    /// </summary>
    public class DoneKeyEffect : RoutingEffect
    {
        public string ReturnText { get; set; }
    }
}
