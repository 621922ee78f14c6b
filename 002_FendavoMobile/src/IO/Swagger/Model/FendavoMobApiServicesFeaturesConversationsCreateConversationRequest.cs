using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsCreateConversationRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsCreateConversationRequest
    {
    }
}
