using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsLoginResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsLoginResponse
    {
    }
}
