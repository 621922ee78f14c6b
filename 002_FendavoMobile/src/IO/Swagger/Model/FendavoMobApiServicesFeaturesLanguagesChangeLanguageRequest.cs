using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// LanguagesChangeLanguageRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest" /> class.
        /// </summary>
        public FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest(Guid? id = default(Guid?), string culture = default(string))
        {
            this.Id = id;
            this.Culture = culture;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Gets or Sets Culture
        /// </summary>
        [DataMember(Name="culture", EmitDefaultValue=false)]
        public string Culture { get; set; }
    }
}
