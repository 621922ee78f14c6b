using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsCreateProxyResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsCreateProxyResponse
    {
    }
}
