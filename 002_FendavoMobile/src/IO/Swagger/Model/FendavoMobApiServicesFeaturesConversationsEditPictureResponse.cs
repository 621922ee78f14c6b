using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsEditPictureResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsEditPictureResponse
    {
    }
}
