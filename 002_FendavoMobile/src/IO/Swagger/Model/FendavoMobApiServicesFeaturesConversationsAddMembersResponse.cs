using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsAddMembersResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsAddMembersResponse
    {
    }
}
