using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsPatientNotesResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsPatientNotesResponse
    {
    }
}
