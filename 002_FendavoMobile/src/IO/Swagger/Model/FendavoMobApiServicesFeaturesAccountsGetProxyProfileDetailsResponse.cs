using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsGetProxyProfileDetailsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse" /> class.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse(Guid? id = default(Guid?), string fullName = default(string), string email = default(string), string contactNumber = default(string), string avatarUrl = default(string))
        {
            this.Id = id;
            this.FullName = fullName;
            this.Email = email;
            this.ContactNumber = contactNumber;
            this.AvatarUrl = avatarUrl;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Gets or Sets FullName
        /// </summary>
        [DataMember(Name="fullName", EmitDefaultValue=false)]
        public string FullName { get; set; }

        /// <summary>
        /// Gets or Sets Email
        /// </summary>
        [DataMember(Name="email", EmitDefaultValue=false)]
        public string Email { get; set; }

        /// <summary>
        /// Gets or Sets ContactNumber
        /// </summary>
        [DataMember(Name="contactNumber", EmitDefaultValue=false)]
        public string ContactNumber { get; set; }

        /// <summary>
        /// Gets or Sets AvatarUrl
        /// </summary>
        [DataMember(Name="avatarUrl", EmitDefaultValue=false)]
        public string AvatarUrl { get; set; }
    }
}
