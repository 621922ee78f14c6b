using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsEditNameRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsEditNameRequest
    {
    }
}
