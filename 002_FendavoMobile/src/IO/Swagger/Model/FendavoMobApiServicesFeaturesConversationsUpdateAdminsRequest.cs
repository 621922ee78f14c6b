using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsUpdateAdminsRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsUpdateAdminsRequest
    {
    }
}
