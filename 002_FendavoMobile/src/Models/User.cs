using System.Collections.Generic;
using IO.Swagger.Model;

namespace Fendavo.Mobile.Models
{
    /// <summary>
    /// The signed-in account as the app keeps it (cached as JSON under "UserContext").
    /// </summary>
    public class User
    {
        public string Id { get; set; }
        public string EmailAddress { get; set; }
        public string AuthToken { get; set; }
        public string Gender { get; set; }
        public bool IsNewUser { get; set; }
        public List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature> Permissions { get; set; }
    }
}
