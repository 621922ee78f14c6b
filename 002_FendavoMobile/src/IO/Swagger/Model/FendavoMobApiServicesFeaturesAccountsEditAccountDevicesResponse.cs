using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsEditAccountDevicesResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsEditAccountDevicesResponse
    {
    }
}
