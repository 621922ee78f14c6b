using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsGetConversationResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsGetConversationResponse
    {
    }
}
