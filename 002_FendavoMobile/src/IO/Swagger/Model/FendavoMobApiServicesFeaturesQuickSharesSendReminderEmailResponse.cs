using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// QuickSharesSendReminderEmailResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse
    {
    }
}
