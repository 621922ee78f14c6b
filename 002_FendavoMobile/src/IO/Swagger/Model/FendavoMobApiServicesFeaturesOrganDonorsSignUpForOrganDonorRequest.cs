using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// OrganDonorsSignUpForOrganDonorRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorRequest
    {
    }
}
