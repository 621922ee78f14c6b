using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsChangePasswordRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsChangePasswordRequest
    {
    }
}
