using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthRemindersGetFieldsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthRemindersGetFieldsResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesHealthRemindersGetFieldsResponse" /> class.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthRemindersGetFieldsResponse(string name = default(string), int? frequencyId = default(int?), string description = default(string), DateTime? reminderDate = default(DateTime?))
        {
            this.Name = name;
            this.FrequencyId = frequencyId;
            this.Description = description;
            this.ReminderDate = reminderDate;
        }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets FrequencyId
        /// </summary>
        [DataMember(Name="frequencyId", EmitDefaultValue=false)]
        public int? FrequencyId { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [DataMember(Name="description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets ReminderDate
        /// </summary>
        [DataMember(Name="reminderDate", EmitDefaultValue=false)]
        public DateTime? ReminderDate { get; set; }
    }
}
