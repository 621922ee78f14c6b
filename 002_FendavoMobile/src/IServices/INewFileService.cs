/*
 * Selects a document, given a title string, returning its FileDetails.
 */
using System.Threading.Tasks;
using Fendavo.Mobile.Models;

namespace Fendavo.Mobile.IServices
{
    public interface INewFileService
    {
        Task<FileDetails> SelectDocument(string Title);
    }
}
