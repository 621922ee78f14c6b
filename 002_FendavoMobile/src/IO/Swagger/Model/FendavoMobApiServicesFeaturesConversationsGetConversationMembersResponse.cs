using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsGetConversationMembersResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse
    {
    }
}
