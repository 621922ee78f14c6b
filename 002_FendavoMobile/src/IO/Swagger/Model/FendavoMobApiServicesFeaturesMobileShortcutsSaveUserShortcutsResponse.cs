using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileShortcutsSaveUserShortcutsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse
    {
    }
}
