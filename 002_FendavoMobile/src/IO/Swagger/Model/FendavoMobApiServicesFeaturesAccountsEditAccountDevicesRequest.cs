using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsEditAccountDevicesRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsEditAccountDevicesRequest
    {
    }
}
