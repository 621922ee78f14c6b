using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsUpdateAdminsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse
    {
    }
}
