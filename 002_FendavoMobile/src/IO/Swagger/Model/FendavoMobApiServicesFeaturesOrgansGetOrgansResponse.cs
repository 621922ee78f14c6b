using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// OrgansGetOrgansResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesOrgansGetOrgansResponse
    {
    }
}
