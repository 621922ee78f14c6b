using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsChangePasswordResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsChangePasswordResponse
    {
    }
}
