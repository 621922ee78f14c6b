using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// QuickSharesStopSharingResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse
    {
    }
}
