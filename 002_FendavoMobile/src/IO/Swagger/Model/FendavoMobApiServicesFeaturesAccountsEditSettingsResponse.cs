using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsEditSettingsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsEditSettingsResponse
    {
    }
}
