using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsSearchFriendsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsSearchFriendsResponse
    {
    }
}
