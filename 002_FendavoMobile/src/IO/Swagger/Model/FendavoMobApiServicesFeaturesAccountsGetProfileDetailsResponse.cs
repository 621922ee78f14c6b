using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsGetProfileDetailsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsGetProfileDetailsResponse
    {
    }
}
