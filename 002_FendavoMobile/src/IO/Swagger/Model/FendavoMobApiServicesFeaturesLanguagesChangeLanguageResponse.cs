using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// LanguagesChangeLanguageResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse
    {
        /// <summary>
        /// Gets or Sets UserId
        /// </summary>
        [DataMember(Name="userId", EmitDefaultValue=false)]
        public Guid? UserId { get; set; }
    }
}
