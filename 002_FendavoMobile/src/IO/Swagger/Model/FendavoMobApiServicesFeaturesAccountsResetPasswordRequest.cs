using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsResetPasswordRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsResetPasswordRequest
    {
    }
}
