using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsSendEmojiRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsSendEmojiRequest
    {
    }
}
