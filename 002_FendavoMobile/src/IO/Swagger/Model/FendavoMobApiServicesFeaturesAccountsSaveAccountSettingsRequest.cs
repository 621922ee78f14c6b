using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsSaveAccountSettingsRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsSaveAccountSettingsRequest
    {
    }
}
