using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsLogoutAccountDevicesResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesResponse
    {
    }
}
