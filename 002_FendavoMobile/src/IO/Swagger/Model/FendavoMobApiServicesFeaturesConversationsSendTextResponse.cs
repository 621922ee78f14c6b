using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsSendTextResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsSendTextResponse
    {
    }
}
