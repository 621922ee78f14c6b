/*
 * Shapes of the documents CosmosServiceManager stores. Each QrDataModel holds one account's
 * pairing key and a list of QrParsingModel file entries.
 */
namespace CosmosStorageSDK.Module.Services.Models
{
 
    public class QrDataModel
    {
        /// <summary>
        /// Lowercase id matches the Cosmos document id property, and the manager also uses it as
        /// the partition key.
        /// </summary>
        public Guid id { get; set; }
        public string AccountId { get; set; }
        public string Paringkey {  get; set; }
        public List<QrParsingModel> qrlist { get; set; }
        public bool ShowQrme { get; set; } = true;
    }

    public class QrParsingModel
    {
        public Guid Id { get; set; }
        public string MedicalCaseName { get; set; }
        public string FileUri { get; set; }
        public string Name { get; set; }
        public string FileExtension { get; set; }
        public string Note { get; set; }
        public List<string> systemTags { get; set; }
        public DateTime CreatedOn { get; set; }
        public int validationTime { get; set; }
    }
}
