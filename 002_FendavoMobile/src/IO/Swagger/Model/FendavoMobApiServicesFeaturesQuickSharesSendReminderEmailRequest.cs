using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// QuickSharesSendReminderEmailRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailRequest
    {
    }
}
