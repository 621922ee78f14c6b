using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SharingMedicalDataShareHealthParameterRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterRequest
    {
    }
}
