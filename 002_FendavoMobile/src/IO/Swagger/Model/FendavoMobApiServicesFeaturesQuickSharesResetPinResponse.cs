using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// QuickSharesResetPinResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesQuickSharesResetPinResponse
    {
    }
}
