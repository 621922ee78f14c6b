using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsEditPictureRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsEditPictureRequest
    {
    }
}
