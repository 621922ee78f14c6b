using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsGetFriendProfileResponseHealthParameter
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponseHealthParameter
    {
        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets IconUrl
        /// </summary>
        [DataMember(Name="iconUrl", EmitDefaultValue=false)]
        public string IconUrl { get; set; }

        /// <summary>
        /// Gets or Sets Value
        /// </summary>
        [DataMember(Name="value", EmitDefaultValue=false)]
        public string Value { get; set; }

        /// <summary>
        /// Gets or Sets DateOfRecord
        /// </summary>
        [DataMember(Name="dateOfRecord", EmitDefaultValue=false)]
        public DateTime? DateOfRecord { get; set; }
    }
}
