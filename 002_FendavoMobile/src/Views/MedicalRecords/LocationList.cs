/*
 * Holds a place and a region as two bindable strings; each setter stores the value and raises a
 * Prism change notification only when the new value differs, so assigning the same text again
 * notifies nothing.
 */
using Prism.Mvvm;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    public class LocationList : BindableBase
    {
        private string _place;
        public string Place
        {
            get => _place;
            set
            {
                if (_place == value)
                {
                    return;
                }

                _place = value;
                OnPropertyChanged();
            }
        }

        private string _region;
        public string Region
        {
            get => _region;
            set
            {
                if (_region == value)
                {
                    return;
                }

                _region = value;
                OnPropertyChanged();
            }
        }
    }
}
