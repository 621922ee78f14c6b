using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// QuickSharesStopSharingRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesQuickSharesStopSharingRequest
    {
    }
}
