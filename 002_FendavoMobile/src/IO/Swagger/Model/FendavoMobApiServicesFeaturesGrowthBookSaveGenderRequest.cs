using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookSaveGenderRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookSaveGenderRequest
    {
    }
}
