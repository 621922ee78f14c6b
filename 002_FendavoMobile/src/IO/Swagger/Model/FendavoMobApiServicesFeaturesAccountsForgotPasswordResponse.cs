using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsForgotPasswordResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsForgotPasswordResponse
    {
    }
}
