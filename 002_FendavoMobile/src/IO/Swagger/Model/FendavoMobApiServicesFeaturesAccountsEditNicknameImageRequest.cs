using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsEditNicknameImageRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest
    {
        /// <summary>
        /// Gets or Sets ApId
        /// </summary>
        [DataMember(Name="apId", EmitDefaultValue=false)]
        public string ApId { get; set; }

        /// <summary>
        /// Gets or Sets Image
        /// </summary>
        [DataMember(Name="image", EmitDefaultValue=false)]
        public byte[] Image { get; set; }
    }
}
