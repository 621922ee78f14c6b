using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsCreateConversationResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsCreateConversationResponse
    {
    }
}
