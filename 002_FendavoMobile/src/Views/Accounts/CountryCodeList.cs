/*
 * A plain data holder with two settable string properties, Type and ImageText, and no logic or
 * validation, so both start out null until assigned.
 */
using Fendavo.Mobile.Services;
using Fendavo.Mobile.ViewModels;
using System;
using Prism;
using Prism.Ioc;
using Prism.Modularity;
using Fendavo.Mobile.Views;

namespace Fendavo.Mobile.Views.Accounts
{
    public class CountryCodeList
    {
        public string Type { get; set; }
        public string ImageText { get; set; }
     }
}
