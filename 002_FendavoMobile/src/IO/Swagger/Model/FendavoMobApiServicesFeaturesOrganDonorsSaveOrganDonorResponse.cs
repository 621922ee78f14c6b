using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// OrganDonorsSaveOrganDonorResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse
    {
    }
}
