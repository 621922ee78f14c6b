// Stand-in for the Azure Cosmos DB client (Microsoft.Azure.Cosmos): only the members CosmosServiceManager
// calls. Items are kept in memory, per account endpoint, database and container, as JSON documents keyed
// by their "id" and partition key; queries run LINQ over copies of the stored documents.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Microsoft.Azure.Cosmos
{
    public readonly struct PartitionKey
    {
        private readonly string value;

        public PartitionKey(string partitionKeyValue)
        {
            value = partitionKeyValue;
        }

        public override string ToString() => value;
    }

    public class CosmosClient : IDisposable
    {
        private static readonly ConcurrentDictionary<string, Container> containers = new();

        public CosmosClient(string accountEndpoint, string authKeyOrResourceToken)
        {
            Endpoint = new Uri(accountEndpoint);
        }

        public Uri Endpoint { get; }

        /// <summary>
        /// Only builds a reference: the same endpoint, database and container always give the same store.
        /// </summary>
        public Container GetContainer(string databaseId, string containerId)
        {
            return containers.GetOrAdd($"{Endpoint}|{databaseId}|{containerId}", _ => new Container(containerId));
        }

        public void Dispose()
        {
        }
    }

    public class Container
    {
        private readonly ConcurrentDictionary<(string Id, string PartitionKey), string> items = new();

        internal Container(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public Task<T> CreateItemAsync<T>(T item, PartitionKey? partitionKey = null)
        {
            var (json, id) = Serialize(item);
            if (!items.TryAdd((id, partitionKey?.ToString() ?? id), json))
                throw new InvalidOperationException($"Conflict: an item with id '{id}' already exists.");
            return Task.FromResult(item);
        }

        public Task<T> ReplaceItemAsync<T>(T item, string id, PartitionKey? partitionKey = null)
        {
            var key = (id, partitionKey?.ToString() ?? id);
            if (!items.ContainsKey(key))
                throw new InvalidOperationException($"NotFound: no item with id '{id}'.");
            items[key] = Serialize(item).Json;
            return Task.FromResult(item);
        }

        public IOrderedQueryable<T> GetItemLinqQueryable<T>(bool allowSynchronousQueryExecution = false)
        {
            return items.Values.Select(json => JsonSerializer.Deserialize<T>(json)).AsQueryable().OrderBy(x => 0);
        }

        private static (string Json, string Id) Serialize<T>(T item)
        {
            var json = JsonSerializer.Serialize(item);
            var id = JsonNode.Parse(json)?["id"]?.ToString();
            if (string.IsNullOrEmpty(id))
                throw new ArgumentException("The item has no \"id\" property.");
            return (json, id);
        }
    }
}
