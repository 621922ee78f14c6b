using System.Security.Cryptography;

namespace CosmosStorageSDK.Module.Infrastructure.Generators
{
    /// <summary>
    /// Makes the pairing keys a watch uses to find the user's QR record.
    /// </summary>
    public class AccessAndPairingKeyGenerator
    {
        private const string PairingKeyCharacters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private const int PairingKeyLength = 8;

        private static readonly Lazy<AccessAndPairingKeyGenerator> instance = new(() => new AccessAndPairingKeyGenerator());
        public static AccessAndPairingKeyGenerator Instance => instance.Value;

        public string RandomPairingKey()
        {
            return RandomNumberGenerator.GetString(PairingKeyCharacters, PairingKeyLength);
        }
    }
}
