using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// BFPCalculatorSaveBodyFatPercentageRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest
    {
    }
}
