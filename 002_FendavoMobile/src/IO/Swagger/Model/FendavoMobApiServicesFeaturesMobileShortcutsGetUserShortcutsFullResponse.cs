using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileShortcutsGetUserShortcutsFullResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse
    {
        /// <summary>
        /// Gets or Sets Shortcuts
        /// </summary>
        [DataMember(Name="shortcuts", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> Shortcuts { get; set; }
    }
}
