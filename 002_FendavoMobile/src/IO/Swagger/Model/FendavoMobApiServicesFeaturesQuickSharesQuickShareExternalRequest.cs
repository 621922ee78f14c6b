using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// QuickSharesQuickShareExternalRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalRequest
    {
    }
}
