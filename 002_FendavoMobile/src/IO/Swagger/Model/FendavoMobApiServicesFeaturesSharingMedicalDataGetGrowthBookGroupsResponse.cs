using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SharingMedicalDataGetGrowthBookGroupsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse
    {
    }
}
