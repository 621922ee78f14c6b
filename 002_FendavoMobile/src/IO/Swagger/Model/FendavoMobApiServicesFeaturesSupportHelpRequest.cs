using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SupportHelpRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesSupportHelpRequest
    {
        /// <summary>
        /// Gets or Sets Message
        /// </summary>
        [DataMember(Name="message", EmitDefaultValue=false)]
        public string Message { get; set; }
    }
}
