using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// CampaignsUpdateOpenedCampaignsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse
    {
    }
}
