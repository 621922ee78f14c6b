/*
 * Declares an empty class with no constants or other members.
 */
namespace CosmosStorageSDK.Module.Infrastructure.Constants
{
    public class StringsConstants
    {
    }
}
