/*
 * Sends a language preference to the backend with PUT through the injected IServiceHelper and
 * turns the outcome into a boolean. Any exception is logged through AppCenterHelper.TrackCrashes
 * and yields false.
 */
using System;
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;

namespace Fendavo.Mobile.Services.LanguageServices
{
    public class LanguageService
    {
        private readonly IServiceHelper _serviceHelper;
        public LanguageService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }
        public async Task<bool> UpdateLanguage(UpdateLanguageModel UpdateLanguageModel)
        {
            try
            {
                // Success requires the reply text to equal "Updated" exactly, compared
                // case-sensitively by ==. Any other text, including null or empty, yields false.
                var response = await _serviceHelper.Put(UpdateLanguageModel, URL.LanguageService.PUTLanguageAPI());
                //Check Response
                if (response == "Updated")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                AppCenterHelper.TrackCrashes(exception, nameof(LanguageService), nameof(UpdateLanguage));
                return false;
            }
        }
    }

    /// <summary>
    /// The lowercase property names are the serialized names as written. createdOn is a
    /// non-nullable DateTime, so it holds a value even when never set.
    /// </summary>
    public class UpdateLanguageModel
    {
        public string id { get; set; }
        public string accountId { get; set; }
        public string emailAddress { get; set; }
        public string languageCode { get; set; }
        public string languageName { get; set; }
        public string deviceType { get; set; }
        public DateTime createdOn { get; set; }
    }
}
