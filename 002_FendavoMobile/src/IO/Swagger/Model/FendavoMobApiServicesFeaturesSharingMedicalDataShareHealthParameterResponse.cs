using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SharingMedicalDataShareHealthParameterResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse
    {
    }
}
