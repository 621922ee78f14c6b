using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ConversationsGetSharedPicturesResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse
    {
    }
}
