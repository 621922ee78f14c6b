using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsEmailExistResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsEmailExistResponse
    {
    }
}
