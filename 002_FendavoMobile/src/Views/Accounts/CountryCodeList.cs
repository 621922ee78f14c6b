using Fendavo.Mobile.Common.Models;
using Fendavo.Mobile.Models.Common;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.ViewModels;
using Fendavo.Mobile.Views.Users;
using System;
using Prism;
using Prism.Ioc;
using Prism.Modularity;
using Fendavo.Mobile.Views;
using Fendavo.Mobile.Views.Groups;
using Fendavo.Mobile.Common;

namespace Fendavo.Mobile.Views.Accounts
{
    /// <summary>
    /// Data record for one entry of the country dialling-code picker; it has no constructor, so
    /// both properties start null.
    /// </summary>
    public class CountryCodeList
    {
        public string Type { get; set; }
        /// <summary>
        /// Holds the text for the entry's flag image.
        /// </summary>
        public string ImageText { get; set; }
     }
}
