// Head of the strongly-typed resource class (ResourceManager, Culture) whose string properties the
// Translations*.Designer.cs fragments hold; the neutral strings are in Translations.resx.
namespace Fendavo.Mobile.TranslationResources {
    using System;
    
    
    internal partial class Translations {
        
        /// <summary>
        /// This is created on the first use of ResourceManager and then reused for every later
        /// lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// This stays null until Culture is set. A null culture makes GetString fall back to the
        /// current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Translations() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The check and the assignment are not locked, so two threads may each build a
                // manager; either one returns the same strings.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name (namespace plus file
                    // name, without .resx). If they differ, every lookup throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Fendavo.Mobile.TranslationResources.Translations", typeof(Translations).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // The field is static, so a new value applies to every later lookup from any
                // thread.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each property looks up a key equal to its own name. A key missing from the resources
        /// makes GetString return null, not throw.
        /// </summary>
        internal static string BloodPressure {
            get {
                return ResourceManager.GetString("BloodPressure", resourceCulture);
            }
        }
        
        internal static string BodyFatPercentage {
            get {
                return ResourceManager.GetString("BodyFatPercentage", resourceCulture);
            }
        }
        
        internal static string BodyTemperature {
            get {
                return ResourceManager.GetString("BodyTemperature", resourceCulture);
            }
        }
        
        internal static string Bone_Joint {
            get {
                return ResourceManager.GetString("Bone_Joint", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string Cholesterol {
            get {
                return ResourceManager.GetString("Cholesterol", resourceCulture);
            }
        }
        
        /// <summary>
        /// These keys must match the resource entries exactly as spelled here, so renaming a
        /// property alone does not rename its key.
        /// </summary>
        internal static string EditShorcutsDentalBiochemReports {
            get {
                return ResourceManager.GetString("EditShorcutsDentalBiochemReports", resourceCulture);
            }
        }
        
        internal static string EditShorcutsDentalBraces {
            get {
                return ResourceManager.GetString("EditShorcutsDentalBraces", resourceCulture);
            }
        }
        
        internal static string EditShorcutsDentalCharts {
            get {
                return ResourceManager.GetString("EditShorcutsDentalCharts", resourceCulture);
            }
        }
        
        internal static string EditShorcutsDentalCrowns {
            get {
                return ResourceManager.GetString("EditShorcutsDentalCrowns", resourceCulture);
            }
        }
        
        internal static string EditShorcutsDentalImplants {
            get {
                return ResourceManager.GetString("EditShorcutsDentalImplants", resourceCulture);
            }
        }
        
        internal static string EditShorcutsDentalNotes {
            get {
                return ResourceManager.GetString("EditShorcutsDentalNotes", resourceCulture);
            }
        }
        
        internal static string EditShorcutsDentalWisdomTeeth {
            get {
                return ResourceManager.GetString("EditShorcutsDentalWisdomTeeth", resourceCulture);
            }
        }
        
        internal static string EditShorcutsDentalXRays {
            get {
                return ResourceManager.GetString("EditShorcutsDentalXRays", resourceCulture);
            }
        }
        
        internal static string EditShorcutsWeightLifestyle {
            get {
                return ResourceManager.GetString("EditShorcutsWeightLifestyle", resourceCulture);
            }
        }
        
        internal static string Glucose {
            get {
                return ResourceManager.GetString("Glucose", resourceCulture);
            }
        }
        
        internal static string Haematology_FBC {
            get {
                return ResourceManager.GetString("Haematology_FBC", resourceCulture);
            }
        }
        
        internal static string HeadCircumference {
            get {
                return ResourceManager.GetString("HeadCircumference", resourceCulture);
            }
        }
        
        internal static string HeartRate {
            get {
                return ResourceManager.GetString("HeartRate", resourceCulture);
            }
        }
        
        internal static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        internal static string Hospitalization {
            get {
                return ResourceManager.GetString("Hospitalization", resourceCulture);
            }
        }
        
        internal static string InflammationMarkers {
            get {
                return ResourceManager.GetString("InflammationMarkers", resourceCulture);
            }
        }
        
        internal static string Measurements {
            get {
                return ResourceManager.GetString("Measurements", resourceCulture);
            }
        }
        
        internal static string OtherTests {
            get {
                return ResourceManager.GetString("OtherTests", resourceCulture);
            }
        }
        
        internal static string OxygenSaturation {
            get {
                return ResourceManager.GetString("OxygenSaturation", resourceCulture);
            }
        }
        
        internal static string Spirometry {
            get {
                return ResourceManager.GetString("Spirometry", resourceCulture);
            }
        }
        
        internal static string TumourMarkers {
            get {
                return ResourceManager.GetString("TumourMarkers", resourceCulture);
            }
        }
    }
}
