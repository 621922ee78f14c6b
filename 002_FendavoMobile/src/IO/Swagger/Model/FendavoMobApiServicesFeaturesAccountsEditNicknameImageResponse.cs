using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsEditNicknameImageResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsEditNicknameImageResponse
    {
    }
}
