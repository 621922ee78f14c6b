using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookSaveGenderResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse
    {
    }
}
