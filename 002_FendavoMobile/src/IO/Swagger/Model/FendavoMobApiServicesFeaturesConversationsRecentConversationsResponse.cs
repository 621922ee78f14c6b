using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsRecentConversationsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse
    {
    }
}
