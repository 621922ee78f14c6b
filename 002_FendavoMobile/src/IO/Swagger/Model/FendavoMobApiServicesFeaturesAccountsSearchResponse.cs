using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsSearchResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsSearchResponse
    {
    }
}
