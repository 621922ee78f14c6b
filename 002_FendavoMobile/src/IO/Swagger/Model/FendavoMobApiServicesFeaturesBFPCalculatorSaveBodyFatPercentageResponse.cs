using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// BFPCalculatorSaveBodyFatPercentageResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse
    {
    }
}
