using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsSendEmojiResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsSendEmojiResponse
    {
    }
}
