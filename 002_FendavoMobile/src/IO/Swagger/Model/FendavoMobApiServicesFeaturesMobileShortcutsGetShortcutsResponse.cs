using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileShortcutsGetShortcutsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse
    {
    }
}
