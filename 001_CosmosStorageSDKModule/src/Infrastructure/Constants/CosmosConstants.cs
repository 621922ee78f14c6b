/*
 * Database and container names that CosmosServiceManager passes to GetContainer.
 */
namespace CosmosStorageSDK.Module.Infrastructure.Constants
{
    public class CosmosConstants
    {
        public const string DataBaseName = "QRWatchContent";
        public const string ContainerName = "QrUsersContent";
    }
}
