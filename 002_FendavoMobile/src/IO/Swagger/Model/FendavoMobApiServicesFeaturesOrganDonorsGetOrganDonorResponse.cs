using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// OrganDonorsGetOrganDonorResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse
    {
    }
}
