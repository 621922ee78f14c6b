using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsDeleteMembersResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse
    {
    }
}
