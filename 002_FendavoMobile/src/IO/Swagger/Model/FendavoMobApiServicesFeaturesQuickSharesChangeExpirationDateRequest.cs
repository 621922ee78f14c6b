using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// QuickSharesChangeExpirationDateRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateRequest
    {
    }
}
