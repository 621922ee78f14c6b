using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileShortcutsSaveUserShortcutsRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest" /> class.
        /// </summary>
        public FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest(List<Guid?> shortcutIds = default(List<Guid?>))
        {
            this.ShortcutIds = shortcutIds;
        }

        /// <summary>
        /// Gets or Sets ShortcutIds
        /// </summary>
        [DataMember(Name="shortcutIds", EmitDefaultValue=false)]
        public List<Guid?> ShortcutIds { get; set; }
    }
}
