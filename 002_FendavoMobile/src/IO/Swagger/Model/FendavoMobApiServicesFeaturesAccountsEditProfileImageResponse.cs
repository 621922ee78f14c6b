using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsEditProfileImageResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsEditProfileImageResponse
    {
    }
}
