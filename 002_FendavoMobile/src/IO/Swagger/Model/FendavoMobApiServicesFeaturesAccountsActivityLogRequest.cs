using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsActivityLogRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsActivityLogRequest
    {
        /// <summary>
        /// Defines Feature
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum FeatureEnum
        {
        }

        /// <summary>
        /// Gets or Sets Feature
        /// </summary>
        [DataMember(Name="feature", EmitDefaultValue=false)]
        public FeatureEnum? Feature { get; set; }
    }
}
