/*
 * Builds object-reference URLs, adding query filters only when ids are supplied. All three methods
 * start from the inherited BaseUrl and the object-references segment from
 * Helper.CacheStorageHelper.
 */
namespace Fendavo.Mobile.Models
{
    public class ObjectReferences : URL
    {
        public string ObjectsReferences(string ObjectId)
        {
            if (string.IsNullOrWhiteSpace(ObjectId))
                return BaseUrl + Helper.CacheStorageHelper.ObjectReferencesBaseUrl + "/objectReferences";
            else
                return BaseUrl + Helper.CacheStorageHelper.ObjectReferencesBaseUrl + "/objectReferences?ObjectId=" + ObjectId;
        }

        public string ObjectsConnections(string ObjectId, string ConnectedObjectId)
        {
            // The bare path is used only when both ids are null, empty or whitespace. If either id
            // is set, both parameters appear: ObjectId "a1" with ConnectedObjectId null gives
            // "...?ObjectId=a1&ConnectedObjectId=".
            if (string.IsNullOrWhiteSpace(ObjectId) && string.IsNullOrWhiteSpace(ConnectedObjectId))
                return BaseUrl + Helper.CacheStorageHelper.ObjectReferencesBaseUrl + "/objectReferences/connections";
            else
                return BaseUrl + Helper.CacheStorageHelper.ObjectReferencesBaseUrl + "/objectReferences/connections?ObjectId=" + ObjectId + "&ConnectedObjectId=" + ConnectedObjectId;
        }

        public string ObjectsData(string ObjectId)
        {
            return BaseUrl + Helper.CacheStorageHelper.ObjectReferencesBaseUrl + "/objectReferences/" + ObjectId + "/connections";
        }

    }
}
