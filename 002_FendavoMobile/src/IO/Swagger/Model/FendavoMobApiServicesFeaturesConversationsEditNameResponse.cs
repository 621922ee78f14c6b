using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsEditNameResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsEditNameResponse
    {
    }
}
