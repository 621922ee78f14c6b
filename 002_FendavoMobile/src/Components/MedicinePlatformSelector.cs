/*
 * Picks the data template for each medicine item. Both templates are built once in the
 * constructor, and any non-null item gets the Android template.
 */
namespace Fendavo.Mobile.Components
{
    public class MedicinePlatformSelector : DataTemplateSelector
    {
        public DataTemplate _platformIOS { get; set; }
        public DataTemplate _platformAndorid { get; set; }

        public MedicinePlatformSelector()
        {
            _platformIOS = new MedicineiOSPlatformTemplate();
            _platformAndorid = new MedicineAndroidPlatformTemplate();
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item gets no template at all.
            if (item == null)
            {
                return null;
            }

            return _platformAndorid;
        }
    }
}
