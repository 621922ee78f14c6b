using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsForgotPasswordRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsForgotPasswordRequest
    {
    }
}
