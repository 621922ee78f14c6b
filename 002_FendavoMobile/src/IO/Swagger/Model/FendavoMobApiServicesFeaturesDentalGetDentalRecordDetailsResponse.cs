using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalGetDentalRecordDetailsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse
    {
        /// <summary>
        /// Gets or Sets OrthancSeriesId
        /// </summary>
        [DataMember(Name="orthancSeriesId", EmitDefaultValue=false)]
        public string OrthancSeriesId { get; set; }

        /// <summary>
        /// Gets or Sets FileUri
        /// </summary>
        [DataMember(Name="fileUri", EmitDefaultValue=false)]
        public string FileUri { get; set; }
    }
}
