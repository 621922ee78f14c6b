using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalGetDentalNotesResponseDentalNote
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalGetDentalNotesResponseDentalNote
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Gets or Sets FileName
        /// </summary>
        [DataMember(Name="fileName", EmitDefaultValue=false)]
        public string FileName { get; set; }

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
        /// Gets or Sets FileUri
        /// </summary>
        [DataMember(Name="fileUri", EmitDefaultValue=false)]
        public string FileUri { get; set; }

        /// <summary>
        /// Gets or Sets Note
        /// </summary>
        [DataMember(Name="note", EmitDefaultValue=false)]
        public string Note { get; set; }

        /// <summary>
        /// Gets or Sets DateOfNote
        /// </summary>
        [DataMember(Name="dateOfNote", EmitDefaultValue=false)]
        public DateTime? DateOfNote { get; set; }

        /// <summary>
        /// Gets or Sets DateOfNoteStr
        /// </summary>
        [DataMember(Name="dateOfNoteStr", EmitDefaultValue=false)]
        public string DateOfNoteStr { get; set; }
    }
}
