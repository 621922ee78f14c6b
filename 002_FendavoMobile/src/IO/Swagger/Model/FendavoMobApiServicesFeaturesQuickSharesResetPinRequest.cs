using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// QuickSharesResetPinRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesQuickSharesResetPinRequest
    {
    }
}
