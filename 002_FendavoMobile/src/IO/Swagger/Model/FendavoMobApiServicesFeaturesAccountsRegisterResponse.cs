using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsRegisterResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsRegisterResponse
    {
    }
}
