/*
 * Stores, replaces and looks up QR records in one Cosmos DB container. The constructor builds a
 * client and container handle that every call reuses, and Instance lazily shares one manager. Each
 * insert gives the record a new id and pairing key. The id also serves as the partition key, so
 * replace must pass it too. Account lookups run a synchronous LINQ query and take the first match.
 */
using CosmosStorageSDK.Module.Infrastructure.Constants;
using CosmosStorageSDK.Module.Infrastructure.Generators;
using CosmosStorageSDK.Module.Services.Models;
using Microsoft.Azure.Cosmos;
using System.Linq.Expressions;


namespace CosmosStorageSDK.Module.Services
{
    public class CosmosServiceManager
    {
        private readonly Container? container;
        private CosmosClient? connectionClient;
        /// <summary>
        /// Built on the first read of Instance; Lazy's default mode makes that creation
        /// thread-safe.
        /// </summary>
        private static readonly Lazy<CosmosServiceManager> instance = new(() => new CosmosServiceManager());
        public static CosmosServiceManager Instance
        {
            get
            {
                return instance.Value;
            }
        }
        public CosmosServiceManager()
        {
            // The endpoint comes from an environment variable when it is set, else the production
            // URL; the key is always the production key.
            connectionClient = new CosmosClient(Environment.GetEnvironmentVariable("FENDAVO_SERVER_URL") ?? DB_Config.Production_EndPointUrl, DB_Config.Production_AuthKey);
            container = connectionClient.GetContainer(CosmosConstants.DataBaseName, CosmosConstants.ContainerName);
         }

        public async ValueTask<string?> InsertingUserRecord(QrDataModel QrRecord) {
            QrRecord.id = Guid.NewGuid();
            QrRecord.Paringkey=AccessAndPairingKeyGenerator.Instance.RandomPairingKey();
            // Any id on the incoming record was overwritten above, so this always creates a new
            // document, partitioned by that new id string.
            await container.CreateItemAsync(QrRecord, new PartitionKey(QrRecord.id.ToString()));
            
            return QrRecord.Paringkey;
        }
        public async ValueTask<string?> UpdatingUserRecord(QrDataModel QrRecord)
        {
           
            try
            {
                await container.ReplaceItemAsync(QrRecord, QrRecord.id.ToString(), new PartitionKey(QrRecord.id.ToString()));
                
            }
            catch (Exception ex)
            {
                String str=ex.Message;
                throw;
            }
            return QrRecord.Paringkey;
        }

        public async ValueTask<QrDataModel> GettingUserRecordByAccountId(string accountId)
        {
            try
            {
                // Passing true allows the synchronous ToList. The filter is on AccountId, not the
                // partition key, so the query is not scoped to one partition.
                var qrRecords = container.GetItemLinqQueryable<QrDataModel>(true)
                       .Where(qr => qr.AccountId == accountId).ToList();

                if (qrRecords.Count > 0)
                {
                    return await Task.FromResult(qrRecords.FirstOrDefault());
                }
                else                
                    return await Task.FromResult(new QrDataModel()); 
            }
            catch (Exception ex)
            {
                _ = ex;
                throw;
            }
            
        }

        public async ValueTask<string> GettingUserPairingKeyByAccountId(string AccountId)
        {
            try
            {
                var qrRecords = container.GetItemLinqQueryable<QrDataModel>(true)
                     .Where(qr => qr.AccountId == AccountId).ToList();

                if (qrRecords.Count > 0)
                {
                    return await Task.FromResult(qrRecords.FirstOrDefault().Paringkey);
                }
                else
                    return string.Empty;
            }
            catch(Exception ex)
            {
                // Query errors collapse into the same empty string as no match.
                return string.Empty;
            }


        }

    }
}
