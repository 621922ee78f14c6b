using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// OrganDonorsGetInfoForSignUpResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse
    {
    }
}
