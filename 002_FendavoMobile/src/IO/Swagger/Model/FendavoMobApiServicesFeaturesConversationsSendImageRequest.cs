using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsSendImageRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsSendImageRequest
    {
    }
}
