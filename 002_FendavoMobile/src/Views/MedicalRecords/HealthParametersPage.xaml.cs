/*
 * Describes one list entry: a name, an image string and a new-records flag defaulting to false.
 */
using Microsoft.Maui.Graphics.Text;
using Plugin.LocalNotification;


namespace Fendavo.Mobile.Views.MedicalRecords
{
    public class ListElement
    {
        public string Name { get; set; }
        public string Image { get; set; }
        public bool HasNewRecords { get; set; } = false;
    }
}
