using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsResetPasswordResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsResetPasswordResponse
    {
    }
}
