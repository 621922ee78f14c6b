using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsEditUserProfileResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsEditUserProfileResponse
    {
    }
}
