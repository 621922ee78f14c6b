using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsDeleteProxyResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsDeleteProxyResponse
    {
    }
}
