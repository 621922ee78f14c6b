using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using System.Resources;
using Fendavo.Mobile.TranslationResources;
using IO.Swagger.Model;

namespace Fendavo.Mobile.Converters
{
    /// <summary>
    /// A medicine's frequency (server value i + 1 for the i-th member of MedicineFrequencyEnum,
    /// as the medicine pages save it) as its translated name.
    /// </summary>
    public class MedicineFrequencyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            var names = Enum.GetNames(typeof(FendavoMobApiServicesFeaturesMedicinesAddMedicineRequest.MedicineFrequencyEnum));
            long index = System.Convert.ToInt64(value) - 1;
            if (index < 0 || index >= names.Length)
                return string.Empty;
            var name = names[index];
            return new ResourceManager(typeof(Translations)).GetString(name, CultureInfo.CurrentUICulture) ?? name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
