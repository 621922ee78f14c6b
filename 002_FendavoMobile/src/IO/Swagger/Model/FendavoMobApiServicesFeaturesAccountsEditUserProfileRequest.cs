using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsEditUserProfileRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsEditUserProfileRequest
    {
    }
}
