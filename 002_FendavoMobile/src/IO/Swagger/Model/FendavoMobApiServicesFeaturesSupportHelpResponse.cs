using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SupportHelpResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesSupportHelpResponse
    {
    }
}
