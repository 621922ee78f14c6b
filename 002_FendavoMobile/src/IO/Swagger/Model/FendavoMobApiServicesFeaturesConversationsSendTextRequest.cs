using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsSendTextRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsSendTextRequest
    {
    }
}
