using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileShortcutsGetUserShortcutsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse
    {
    }
}
