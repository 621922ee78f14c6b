using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsSendImageResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsSendImageResponse
    {
    }
}
