using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsDeleteMembersRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsDeleteMembersRequest
    {
    }
}
