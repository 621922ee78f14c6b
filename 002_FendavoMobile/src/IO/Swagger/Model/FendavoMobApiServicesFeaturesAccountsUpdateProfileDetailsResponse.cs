using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsUpdateProfileDetailsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsResponse
    {
    }
}
