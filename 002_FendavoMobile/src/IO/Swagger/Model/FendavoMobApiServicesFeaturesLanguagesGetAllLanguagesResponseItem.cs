using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// LanguagesGetAllLanguagesResponseItem
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponseItem
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets NativeLanguage
        /// </summary>
        [DataMember(Name="nativeLanguage", EmitDefaultValue=false)]
        public string NativeLanguage { get; set; }

        /// <summary>
        /// Gets or Sets CultureInfo
        /// </summary>
        [DataMember(Name="cultureInfo", EmitDefaultValue=false)]
        public string CultureInfo { get; set; }
    }
}
