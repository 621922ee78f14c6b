using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsAddMembersRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsAddMembersRequest
    {
    }
}
