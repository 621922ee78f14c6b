using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsRegisterRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsRegisterRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesAccountsRegisterRequest" /> class.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsRegisterRequest(string firstName = default(string), string lastName = default(string), string email = default(string), string nickname = default(string), DateTime? dateOfBirth = default(DateTime?), string deviceId = default(string), string deviceType = default(string), string cultureInfo = default(string))
        {
            this.FirstName = firstName;
            this.LastName = lastName;
            this.Email = email;
            this.Nickname = nickname;
            this.DateOfBirth = dateOfBirth;
            this.DeviceId = deviceId;
            this.DeviceType = deviceType;
            this.CultureInfo = cultureInfo;
        }

        /// <summary>
        /// Gets or Sets FirstName
        /// </summary>
        [DataMember(Name="firstName", EmitDefaultValue=false)]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or Sets LastName
        /// </summary>
        [DataMember(Name="lastName", EmitDefaultValue=false)]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or Sets Email
        /// </summary>
        [DataMember(Name="email", EmitDefaultValue=false)]
        public string Email { get; set; }

        /// <summary>
        /// Gets or Sets Nickname
        /// </summary>
        [DataMember(Name="nickname", EmitDefaultValue=false)]
        public string Nickname { get; set; }

        /// <summary>
        /// Gets or Sets DateOfBirth
        /// </summary>
        [DataMember(Name="dateOfBirth", EmitDefaultValue=false)]
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Gets or Sets DeviceId
        /// </summary>
        [DataMember(Name="deviceId", EmitDefaultValue=false)]
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or Sets DeviceType
        /// </summary>
        [DataMember(Name="deviceType", EmitDefaultValue=false)]
        public string DeviceType { get; set; }

        /// <summary>
        /// Gets or Sets CultureInfo
        /// </summary>
        [DataMember(Name="cultureInfo", EmitDefaultValue=false)]
        public string CultureInfo { get; set; }
    }
}
