/*
 * Reads and saves a user's organ donation and transplant registry details through the injected
 * service helper, using the nested classes as request and response bodies. TransplantRegistry
 * sends a GET for the account ID and returns an OrganDonation, while SaveTransplantRegistry sends
 * a SaveRegistry with PUT to that account's endpoint. Both calls report any exception through
 * AppCenterHelper.TrackCrashes and fall back to null or false, so callers learn of failure only
 * from those values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using IO.Swagger.Model;
using Microsoft.Extensions.Logging;

namespace Fendavo.Mobile.Services.OrganDonations
{
    public class OrganDonations
    {
        readonly IServiceHelper _serviceHelper;
        public OrganDonations(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }

        public async Task<OrganDonation> TransplantRegistry(string CurrentAccountId)
        {
            try
            {
                var response = await _serviceHelper.Get<OrganDonation>(URL.OrganDonations.GetTransplantRegistry(CurrentAccountId));
                if (response != null)
                    return response;

                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(OrganDonations), nameof(TransplantRegistry));
                return null;
            }
        }

        public async Task<bool> SaveTransplantRegistry(OrganDonations.SaveRegistry profileDetails, string CurrentAccountId)
        {
            try
            {
               var Transplant=await _serviceHelper.Put<SaveRegistry>(profileDetails,URL.OrganDonations.SaveTransplantRegistry(CurrentAccountId));
                // Success depends on an exact, case-sensitive match of the returned text with
                // "Updated"; any other body, including null, gives false.
                if(Transplant== "Updated")
                    return true;
                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(OrganDonations), nameof(TransplantRegistry));
                return false;
            }
        }

        public class SaveRegistry
        {
            public bool isOrganDonor { get; set; }

            public bool isOrganRecipient { get; set; }

            public int gender { get; set; }

            public string country { get; set; }

            public List<string> transplants { get; set; }

            public string cancer { get; set; }

            public string hasHepatitis { get; set; }

            public List<string> userHepatitisType { get; set; }
        }

        /// <summary>
        /// Read model for the GET, shaped differently from SaveRegistry: hasCancer and hasHepatitis
        /// are bools here but strings there, and gender and countryId are untyped objects where the
        /// save model has an int and a string, so callers must convert values when carrying them
        /// from one model to the other.
        /// </summary>
        public class OrganDonation
        {
            public List<string> organsList { get; set; }

            public bool isOrganDonor { get; set; }

            public bool isOrganRecipient { get; set; }

            public List<object> transplants { get; set; }

            public bool hasCancer { get; set; }

            public bool hasHepatitis { get; set; }

            public List<string> userHepatitisType { get; set; }

            public List<string> hepatitisTypes { get; set; }

            public int bloodGroup { get; set; }

            public object gender { get; set; }

            public object countryId { get; set; }

            public List<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseCountryModel> countries { get; set; }

            public Weight weight { get; set; }
        }

       

        public class Weight
        {
            public int value { get; set; }

            public string unit { get; set; }
        }
    }
}
