using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// OrganDonorsCheckOrganDonorInformedResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse
    {
    }
}
