using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsActivityLogResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsActivityLogResponse
    {
    }
}
