using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileShortcutsGetUserShortcutsFullResponseUserShortcut
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut" /> class.
        /// </summary>
        public FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut(Guid? id = default(Guid?), string name = default(string), string pageName = default(string), string iconUri = default(string), string shortcutCategory = default(string), bool? isSelected = default(bool?), int? order = default(int?))
        {
            this.Id = id;
            this.Name = name;
            this.PageName = pageName;
            this.IconUri = iconUri;
            this.ShortcutCategory = shortcutCategory;
            this.IsSelected = isSelected;
            this.Order = order;
        }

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
        /// Gets or Sets PageName
        /// </summary>
        [DataMember(Name="pageName", EmitDefaultValue=false)]
        public string PageName { get; set; }

        /// <summary>
        /// Gets or Sets IconUri
        /// </summary>
        [DataMember(Name="iconUri", EmitDefaultValue=false)]
        public string IconUri { get; set; }

        /// <summary>
        /// Gets or Sets ShortcutCategory
        /// </summary>
        [DataMember(Name="shortcutCategory", EmitDefaultValue=false)]
        public string ShortcutCategory { get; set; }

        /// <summary>
        /// Gets or Sets IsSelected
        /// </summary>
        [DataMember(Name="isSelected", EmitDefaultValue=false)]
        public bool? IsSelected { get; set; }

        /// <summary>
        /// Gets or Sets Order
        /// </summary>
        [DataMember(Name="order", EmitDefaultValue=false)]
        public int? Order { get; set; }
    }
}
