using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// QuickSharesChangeExpirationDateResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse
    {
    }
}
