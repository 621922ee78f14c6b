using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// QuickSharesGetNotesResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse
    {
    }
}
