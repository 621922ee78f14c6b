/*
 * Endpoint and key pairs for two Cosmos DB accounts. CosmosServiceManager always uses the
 * production key, and uses the production endpoint unless an environment variable supplies
 * another.
 */
namespace CosmosStorageSDK.Module.Infrastructure.Constants
{
    public class DB_Config
    {
        public const string Test_EndPointUrl = "https://staging-store.example:443/";
        public const string Test_AuthKey = "<TEST_COSMOS_AUTH_KEY>";

        public const string Production_EndPointUrl = "https://primary-store.example:443/";
        public const string Production_AuthKey = "<PRODUCTION_COSMOS_AUTH_KEY>";
    }
}
