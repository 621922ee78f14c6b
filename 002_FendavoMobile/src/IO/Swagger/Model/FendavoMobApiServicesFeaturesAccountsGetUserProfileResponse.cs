using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsGetUserProfileResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsGetUserProfileResponse
    {
    }
}
