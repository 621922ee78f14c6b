using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MedicalCasesAddMedicalCaseRecordRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesMedicalCasesAddMedicalCaseRecordRequest
    {
        /// <summary>
        /// Gets or Sets MedicalCaseId
        /// </summary>
        [DataMember(Name="medicalCaseId", EmitDefaultValue=false)]
        public Guid? MedicalCaseId { get; set; }

        /// <summary>
        /// Gets or Sets DisplayName
        /// </summary>
        [DataMember(Name="displayName", EmitDefaultValue=false)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or Sets FileExtension
        /// </summary>
        [DataMember(Name="fileExtension", EmitDefaultValue=false)]
        public string FileExtension { get; set; }

        /// <summary>
        /// Gets or Sets Note
        /// </summary>
        [DataMember(Name="note", EmitDefaultValue=false)]
        public string Note { get; set; }

        /// <summary>
        /// Gets or Sets DateOfRecord
        /// </summary>
        [DataMember(Name="dateOfRecord", EmitDefaultValue=false)]
        public DateTime? DateOfRecord { get; set; }
    }
}
