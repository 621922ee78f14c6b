using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// BFPCalculatorGetRequiredFieldsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse
    {
    }
}
