/*
 * Calls the subscription endpoints through IServiceHelper and reshapes each reply into lists or
 * model objects. Any exception becomes a crash report through AppCenterHelper and a null or false
 * result, so callers see failure and "nothing found" the same way. The other classes are the reply
 * and request shapes those calls use, plus two bindable rows, Subscriptionlist and
 * SalesCatalogModel. A purchase starts in SalesCatalogModel.PurchaseCommand: the store purchase
 * runs on the device, the receipt goes back through StorePurchasedSubscription, and on success the
 * app navigates to the loading page. Both sales catalog methods add to the service's shared
 * oListModel field.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Newtonsoft.Json;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using URL = Fendavo.Mobile.Models.URL;
using Fendavo.Mobile.Views;
using Prism.Navigation.TabbedPages;
using banditoth.MAUI.Multilanguage.Interfaces;
using Plugin.InAppBilling;
using Syncfusion.Maui.ListView;
using System.Windows.Input;

namespace Fendavo.Mobile.Services.SubscriptionsServices
{
    public class SubscriptionService
    {
        private readonly IServiceHelper _serviceHelper;
        /// <summary>
        /// Public, and shared by GetFendavoSubscriptionsSalesCatalog and
        /// GetUserActiveSubscriptionsSalesCatalog. Both add rows to it and return this same
        /// instance. Nothing in this class removes items, so rows live as long as the service and a
        /// caller holding the returned list also sees rows added by later calls.
        /// </summary>
        public List<SalesCatalogModel> oListModel = new List<SalesCatalogModel>();
        public SubscriptionService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }

        /// <summary>
        /// Fetches the subscription list and gives every entry its own fresh copy of the fixed
        /// five-item feature list from FillProductFeaturesCollection. This replaces whatever
        /// ProductDetailsList came back in the reply.
        /// </summary>
        public async Task<List<Subscriptionlist>> GetFendavoSubscriptions()
        {
            try
            {
                var response = await _serviceHelper.Get<Rootobject>(URL.Subscription.Salescatalog, true);
                // An empty list yields null rather than an empty list. A null reply or null
                // SubscriptionList throws here, lands in the catch and also yields null, so
                // callers must check for null rather than Count.
                if (response.SubscriptionList.Count>0)
                {
                   foreach(var obj in response.SubscriptionList)
                    {
                        // Store product details in a list with static data. 
                        obj.ProductDetailsList = FillProductFeaturesCollection();
                    }
                 return response.SubscriptionList;
                }
                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "GetFendavoSubscriptions");
                return null;
            }
        }
        //Method call when the user puchase the membership
        public async Task<bool> StorePurchasedSubscription(SubscriptionPurchase subscriptionObject, string subscriptionType,string channel)
        {
            try
            {
                
                // The boolean from PostPurchase is passed straight through. subscriptionType and
                // channel only shape the receipt URL; PurchaseAction passes the product id and
                // "apple" or "google".
                if (await _serviceHelper.PostPurchase<SubscriptionPurchase>(subscriptionObject, URL.Subscription.Purchasereceipt(subscriptionType,channel)))
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "StorePurchasedSubscription");
                return false;
            }
        }
        /// <summary>
        /// Returns the items under UserActiveItems. Null covers an empty list, a missing reply and
        /// a failed call alike, so callers cannot tell these cases apart.
        /// </summary>
        public async Task<List<Subscriptionlist>> GetUserSubscriptions()
        {
            try
            {
                var response = await _serviceHelper.Get<Rootobject2>(URL.Subscription.Subscriptions, true);
                if (response.UserActiveItems.Count > 0)
                {
                    return response.UserActiveItems;
                }
                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "GetUserSubscriptions");
                return null;
            }
        }
        //Get Active Subscriptions.
        public async Task<List<Subscription>> GetActiveSubscriptions(string id, bool isSubscription = false)
        {
            try
            {
                // isSubscription defaults to false here, while most other getters pass true, and
                // it is forwarded unchanged as Get's second argument.
                var response = await _serviceHelper.Get<ActiveSubscriptionsModel>(URL.Subscription.ActiveSubscriptions(id),isSubscription);
                // The array is copied into a new List with ToList. An empty array returns null,
                // and a null array throws and is caught into null.
                if (response.subscriptions.Length>0)
                {
                    return response.subscriptions.ToList();
                }
                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "GetUserSubscriptions");
                return null;
            }
        }
        /// <summary>
        /// Flattens the catalog into one SalesCatalogModel per item across every category, in
        /// category order and then item order. The items' active flag is not looked at.
        /// </summary>
        public async Task<List<SalesCatalogModel>> GetFendavoSubscriptionsSalesCatalog()
        {
            try
            {
                var response = await _serviceHelper.Get<SubscriptionSalesCatalogModel>(URL.Subscription.SubscriptionsSalescatalog, true);
                if (response.itemCategoryValues.value.Length>0)
                {
                   
                    foreach (var item in response.itemCategoryValues.value)
                    {
                        foreach(var inItem in item.items)
                        {
                            // Built with a null navigation service; the constructor still resolves
                            // the translator from App.
                            SalesCatalogModel oModel = new(null);
                            oModel.SubscriptionPurchaseTypeId = inItem.no;
                            oModel.SubscriptionName = inItem.name;
                            // Amount and currency are joined without a space: defaultPrice 10,
                            // defaultCurrency "USD" and defaultPeriod "Month" give "10USD /
                            // Month". The float is formatted with the current culture.
                            oModel.SubscriptionPrice = $"{inItem.defaultPrice}{inItem.defaultCurrency} / {inItem.defaultPeriod}";
                            // Keeps only the category attributes whose name contains
                            // "DescriptionDisplayed", matched case-sensitively, so every item in
                            // one category gets the same feature rows. A null categoryAttributes
                            // or attribute name throws, and the whole call then returns null.
                            oModel.SubscriptionFeaturesList = item.categoryAttributes.Where(ica => ica.name.Contains("DescriptionDisplayed")).ToList();
                            oListModel.Add(oModel);
                        }                                              
                    }
                    return oListModel;
                }
                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "GetFendavoSubscriptionsSalesCatalog");
                return null;
            }
        }
        //Get Permission status update on each launch of the app.
        public async Task<bool> GetPermissionsUpdateStatus()
        {
            try
            {
                // Returns true only when the reply's cacheEmpty flag is set. A failed call reports
                // false, the same as a cache that is not empty.
                var response = await _serviceHelper.Get<PermissionsUpdateStatus>(URL.Subscription.CheckForPermissionsUpdate, true);
                if (response.cacheEmpty)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "GetPermissionsUpdateStatus");
                return false;
            }
        }
        /// <summary>
        /// Uses the same endpoint and flattening as GetFendavoSubscriptionsSalesCatalog, with three
        /// differences. It keeps only items whose active flag is true, marks them IsNotRestore =
        /// false, and keeps all category attributes without filtering by name.
        /// </summary>
        public async Task<List<SalesCatalogModel>> GetUserActiveSubscriptionsSalesCatalog()
        {
            try
            {
                var response = await _serviceHelper.Get<SubscriptionSalesCatalogModel>(URL.Subscription.SubscriptionsSalescatalog, true);
                // Once the category array is non-empty, the method returns oListModel even when no
                // item is active. It returns null only for an empty array or a failure.
                if (response.itemCategoryValues.value.Length > 0)
                {
                    
                    foreach (var item in response.itemCategoryValues.value)
                    {
                        foreach (var inItem in item.items)
                        {
                            if (inItem.active == true)
                            {
                                SalesCatalogModel oModel = new SalesCatalogModel(null);
                                // IsNotRestore starts as true in SalesCatalogModel, so only rows
                                // built here carry false.
                                oModel.IsNotRestore = false;
                                oModel.SubscriptionPurchaseTypeId = inItem.no;
                                oModel.SubscriptionName = inItem.name;
                                oModel.SubscriptionPrice = $"{inItem.defaultPrice}{inItem.defaultCurrency} / {inItem.defaultPeriod}";
                                oModel.SubscriptionFeaturesList = item.categoryAttributes.ToList();
                                oListModel.Add(oModel);
                            }
                        }
                        
                    }
                    return oListModel;
                }
                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "GetUserActiveSubscriptionsSalesCatalog");
                return null;
            }
        }

        public async Task<string> SubscriptionAgreement(SubscriptionAgreement subscriptionObject)
        {
            try
            {
                // Posts the agreement and hands back the reply text as received. A null or empty
                // reply and any exception all give null.
                var response = await _serviceHelper.Post<SubscriptionAgreement>(subscriptionObject, URL.Subscription.SubscriptionsAgreementsV2);
                if (!string.IsNullOrEmpty(response))
                {
                    return response;
                }
                return null;
            }
            catch (System.Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "StorePurchasedSubscription");
                return null;
            }
        }
        public async Task<ApplicationFeaturesList> GetSubscriptionAssignedToMyAccount(bool isSubscription = true)
        {
            try
            {
                // isSubscription defaults to true and is forwarded unchanged to Get.
                var response = await _serviceHelper.Get<ApplicationFeaturesList>(URL.Subscription.GetSubscriptionAssigned, isSubscription);
                // The cached paid flag is updated only for a non-null reply. On null or on
                // failure, this method leaves it untouched.
                if (response != null)
                {
                    //Pass the paid subscription status in order to restrict selecting medical records.
                    CacheStorageHelper.IsPaidSubscription(response.HasPaidSubscription);
                    return response;
                }
                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "GetFendavoSubscriptions");
                return null;
            }
        }

        public async Task<LicenseCount> GetLicenseCount(string id)
        {
            try
            {
                // Returns the counts exactly as received. It gives null on a null reply or any
                // failure.
                var response = await _serviceHelper.Get<LicenseCount>(URL.Subscription.GetLicenseCount(id), true);
                if (response!= null)
                { 
                    return response;
                }
                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "GetLicenseCount");
                return null;
            }
        }

        /// <summary>
        /// Builds a new list on each call, so every entry in GetFendavoSubscriptions gets separate
        /// instances. The five feature names are fixed text in the code and do not come from the
        /// server.
        /// </summary>
        private List<ProductDetailsFeaturesModel>FillProductFeaturesCollection()
        {
            List<ProductDetailsFeaturesModel> oCollection = new()
            {
                new ProductDetailsFeaturesModel { ProductFeatureItem = "Unlimited Vital Signs" },
                new ProductDetailsFeaturesModel { ProductFeatureItem = "Medical Records & Images" },
                new ProductDetailsFeaturesModel { ProductFeatureItem = "Period Tracker" },
                new ProductDetailsFeaturesModel { ProductFeatureItem = "Quickshare" },
                new ProductDetailsFeaturesModel { ProductFeatureItem = "Family Account" },
            };
            return oCollection;
        }
    }

    //Class to store the payload of user purchases
    public class SubscriptionPurchase
    {
        /// <summary>
        /// PurchaseAction fills PurchaseId, PurchasePayLoad, PurchaseToken, SubscriptionPurchaseDay
        /// (from the store's TransactionDateUtc), CustomerId and EmailAddress. Id and Ip are not
        /// set there and are sent at their defaults.
        /// </summary>
        public string Id { get; set; }
        public DateTime SubscriptionPurchaseDay { get; set; }
        public string CustomerId { get; set; }
        public string PurchaseId { get; set; }
        public string EmailAddress { get; set; }
        public string PurchasePayLoad { get; set; }
        public string PurchaseToken { get; set; }
        public string Ip { get; set; }
    }

    /// <summary>
    /// Reply shape for GetFendavoSubscriptions; entries are read from SubscriptionList.
    /// </summary>
    public class Rootobject
    {
        public List<Subscriptionlist> SubscriptionList { get; set; }
    }

    /// <summary>
    /// Bindable subscription row. Each setter returns early on an equal value and raises
    /// OnPropertyChanged only when the value changes.
    /// </summary>
    public class Subscriptionlist:ViewModelBase
    {
        private Tuple<bool, InAppBillingPurchase> oResponse;
        public Subscriptionlist(INavigationService navigationService) : base(navigationService)
        {
        }
        private string _subscriptionImage;

        public string SubscriptionImage
        {
            get { return _subscriptionImage; }
            set
            {
                // The comparison is ordinal, so a change in letter case counts as a change.
                if (string.Equals(_subscriptionImage, value, StringComparison.Ordinal))
                    return;
                _subscriptionImage = value;
                OnPropertyChanged(nameof(SubscriptionImage));
            }
        }

        private string _subscriptionTitle;

        public string SubscriptionTitle
        {
            get { return _subscriptionTitle; }
            set
            {
                if (string.Equals(_subscriptionTitle, value, StringComparison.Ordinal))
                    return;
                _subscriptionTitle = value;
                OnPropertyChanged(nameof(SubscriptionTitle));
            }
        }

        private string _subscriptionDescription;

        public string SubscriptionDescription
        {
            get { return _subscriptionDescription; }
            set
            {
                if (string.Equals(_subscriptionDescription, value, StringComparison.Ordinal))
                    return;
                _subscriptionDescription = value;
                OnPropertyChanged(nameof(SubscriptionDescription));
            }
        }
        private string _subscriptionType;

        public string SubscriptionType
        {
            get { return _subscriptionType; }
            set
            {
                if (string.Equals(_subscriptionType, value, StringComparison.Ordinal))
                    return;
                _subscriptionType = value;
                OnPropertyChanged(nameof(SubscriptionType));
            }
        }
        private string _subscriptionprice;

        public string SubscriptionPrice
        {
            get { return _subscriptionprice; }
            set
            {
                if (string.Equals(_subscriptionprice, value, StringComparison.Ordinal))
                    return;
                // The stored text gets a fixed suffix: setting "49" stores "49$ / year", and the
                // getter returns the suffixed text.
                _subscriptionprice = value + "$ / year";
                OnPropertyChanged(nameof(SubscriptionPrice));
            }
        }

        private List<ProductDetailsFeaturesModel> _productDetailsList;

        /// <summary>
        /// Gets or sets the value of the ProductDetailsList property.
        /// </summary>
        public List<ProductDetailsFeaturesModel> ProductDetailsList
        {
            set
            {
                // Equals compares list references here, so a new list holding the same items still
                // replaces the old one and raises the change.
                if (Equals(_productDetailsList, value))
                    return;

                _productDetailsList = value;
                OnPropertyChanged(nameof(ProductDetailsList));
            }

            get
            {
                return _productDetailsList;
            }
        }
    }
    /// <summary>
    /// Reply shape for GetUserSubscriptions, read from UserActiveItems.
    /// </summary>
    public class Rootobject2
    {
        public List<Subscriptionlist> UserActiveItems { get; set; }
    }
    #region ActiveSubscriptionsModel
    /// <summary>
    /// Reply shape for GetActiveSubscriptions; the array is turned into a List there.
    /// </summary>
    public class ActiveSubscriptionsModel
    {
        public Subscription[] subscriptions { get; set; }
    }

    public class Subscription
    {
        public string item { get; set; }
        public string image { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public bool active { get; set; }
        public DateTime expiryDate { get; set; }
        public string price { get; set; }
        public int duration { get; set; }
        public string unitofMeasureCode { get; set; }

    }

    public class Gift
    {
        public int total { get; set; }
        public Person[] persons { get; set; }
    }

    public class Person
    {
        public string emailAddress { get; set; }
        public string profileImageUri { get; set; }
        public string licenseType { get; set; }
        public bool active { get; set; }
        public DateTime expiryDate { get; set; }
    }
    #endregion

    #region ProductFeatures
    /// <summary>
    /// One feature line; FillProductFeaturesCollection sets ProductFeatureItem from fixed text.
    /// </summary>
    public class ProductDetailsFeaturesModel
    {
        public string ProductFeatureItem { get; set; }
    }
    #endregion

    #region Sales Catalog Model
    /// <summary>
    /// Reply shape for both sales catalog calls. itemCategoryValues.value holds the categories, and
    /// each category has its items and category attributes.
    /// </summary>
    public class SubscriptionSalesCatalogModel
    {
        public Itemcategoryvalues itemCategoryValues { get; set; }
    }

    public class Itemcategoryvalues
    {
        public Value[] value { get; set; }
    }

    public class Value
    {
        public string nameCode { get; set; }
        public string nameDescription { get; set; }
        public Categoryattribute[] categoryAttributes { get; set; }
        public Item[] items { get; set; }
        public int orderNo { get; set; }
        public string longDescription { get; set; }
    }

    /// <summary>
    /// Name/value pair. The catalog methods copy these into SubscriptionFeaturesList, either
    /// filtered by name or all of them.
    /// </summary>
    public class Categoryattribute
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Of these fields, the catalog methods read only no, name, active, defaultPrice,
    /// defaultCurrency and defaultPeriod.
    /// </summary>
    public class Item
    {
        public string no { get; set; }
        public string name { get; set; }
        public bool active { get; set; }
        public string itemCategoryCode { get; set; }
        public bool _public { get; set; }
        public float unitPrice { get; set; }
        public float defaultPrice { get; set; }
        public Itemattribute[] itemAttributes { get; set; }
        public Specialpricesdiscount[] specialPricesDiscounts { get; set; }
        public string defaultDuration { get; set; }
        public int itemType { get; set; }
        public string defaultCurrency { get; set; }
        public string defaultPeriod { get; set; }
        public string baseUnitOfMeasure { get; set; }
        public string itemImage { get; set; }
        public string inAppPurchaseDescription { get; set; }
        public string henWorldDescription { get; set; }
        public bool assemblyBOM { get; set; }
    }

    public class Itemattribute
    {
        public string no { get; set; }
        public int no2 { get; set; }
        public string name { get; set; }
        public string value { get; set; }
    }

    public class Specialpricesdiscount
    {
        public string salesCode { get; set; }
        public int minimumQuantity { get; set; }
        public int promoQuantity { get; set; }
        public int adultNo { get; set; }
        public int adultNoMax { get; set; }
        public int childNo { get; set; }
        public bool activePrice { get; set; }
        public string unitOfMeasure { get; set; }
        public string startingDate { get; set; }
        public string endingDate { get; set; }
        public float lineDiscount { get; set; }
        public float lineDiscountDollar { get; set; }
        public float unitPrice { get; set; }
    }
    #endregion

    /// <summary>
    /// Bindable catalog row that also runs the purchase flow for itself through PurchaseCommand.
    /// </summary>
    public class SalesCatalogModel:ViewModelBase
    {
        /// <summary>
        /// Resolved from App in the constructor and used for the success alert's button text.
        /// </summary>
        private readonly ITranslator translator1;
        /// <summary>
        /// Holds the latest store purchase result. Item1 tells whether it succeeded, and Item2
        /// carries the details copied into SubscriptionPurchase.
        /// </summary>
        private Tuple<bool, InAppBillingPurchase> oResponse;

        private string _channel;
        /// <summary>
        /// Set by PurchaseAction to "apple" or "google" and passed into the receipt URL.
        /// </summary>
        private string channel
        {
            get { return _channel; }
            set
            {
                if (string.Equals(_channel, value, StringComparison.Ordinal))
                    return;
                _channel = value;
                OnPropertyChanged(nameof(channel));
            }
        }
        private string _subscriptionName;

        /// <summary>
        /// The catalog methods build rows with a null navigation service.
        /// </summary>
        public SalesCatalogModel(INavigationService navigationService) : base(navigationService)
        {
            translator1 = App.RetrieveService<ITranslator>();
        }
        public string SubscriptionName
        {
            get { return _subscriptionName; }
            set
            {
                if (string.Equals(_subscriptionName, value, StringComparison.Ordinal))
                    return;
                _subscriptionName = value;
                OnPropertyChanged(nameof(SubscriptionName));
            }
        }

        private string _subscriptionPurchaseTypeId;

        public string SubscriptionPurchaseTypeId
        {
            get { return _subscriptionPurchaseTypeId; }
            set
            {
                if (string.Equals(_subscriptionPurchaseTypeId, value, StringComparison.Ordinal))
                    return;
                _subscriptionPurchaseTypeId = value;
                OnPropertyChanged(nameof(SubscriptionPurchaseTypeId));
            }
        }
        private string _subscriptionprice;

        public string SubscriptionPrice
        {
            get { return _subscriptionprice; }
            set
            {
                if (string.Equals(_subscriptionprice, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _subscriptionprice, value);
            }
        }

        private List<Categoryattribute> _subscriptionFeaturesList;

        public List<Categoryattribute> SubscriptionFeaturesList
        {
            set
            {
                if (Equals(_subscriptionFeaturesList, value))
                    return;

                _subscriptionFeaturesList = value;
                OnPropertyChanged(nameof(SubscriptionFeaturesList));
            }

            get
            {
                return _subscriptionFeaturesList;
            }
        }
        /// <summary>
        /// Defaults to true; in the shown code, only GetUserActiveSubscriptionsSalesCatalog sets it
        /// to false.
        /// </summary>
        private bool _isnotrestore = true;
        public bool IsNotRestore
        {
            get { return _isnotrestore; }
            set
            {
                if (_isnotrestore == value)
                    return;
                SetProperty(ref _isnotrestore, value);
            }
        }

        #region ICOMMAND
        /// <summary>
        /// Gets the PurchaseCommand ICommand.
        /// </summary>
        public ICommand PurchaseCommand => NewDelegateCommand(async (item) =>
        {
            // Each read of PurchaseCommand builds a new command. The bound item is passed on to
            // PurchaseAction as an object.
            await PurchaseAction(item);
        });
        #endregion
        #region Private Method
        /// <summary>
        /// Buys the row's SubscriptionPurchaseTypeId in the store, then stores the receipt through
        /// SubscriptionService. Nothing is sent to the server when the store purchase fails, and
        /// the alert and reload run only after the server accepts the receipt. Exceptions are
        /// reported through AppCenterHelper and go no further.
        /// </summary>
        private async Task PurchaseAction(object item)
        {
            try
            {
                // The command parameter is expected to be a SalesCatalogModel. Anything else
                // leaves subscriptionItem null, so the next line throws and the catch reports it.
                SalesCatalogModel subscriptionItem = item as SalesCatalogModel;
                AppCenterHelper.AddTrackEvent("Subscription.: Buy: " + subscriptionItem.SubscriptionName);
                
                if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS)
                {
                    // This only works with iOS   
                    oResponse = await ServiceManager.Instance.InAppPurchaseService.Purchase(subscriptionItem.SubscriptionPurchaseTypeId);
                    channel = "apple";
                }
                if (Microsoft.Maui.Devices.DeviceInfo.Current.Platform == Microsoft.Maui.Devices.DevicePlatform.Android)
                {
                    // On Android the id is lowercased and marked as a subscription: "Premium01" is
                    // sent as "premium01".
                    oResponse = await ServiceManager.Instance.InAppPurchaseService.Purchase(subscriptionItem.SubscriptionPurchaseTypeId.ToLower(),ItemType.Subscription);
                    channel = "google";
                }

                // On a platform other than iOS or Android no purchase runs. oResponse then keeps
                // its earlier value, which is null before any purchase, and in that case this
                // check throws into the catch.
                if (oResponse.Item1)
                {
                    // CustomerId is the selected profile and EmailAddress the logged-in account,
                    // both read from CacheStorageHelper at this moment.
                    SubscriptionPurchase subscriptionPurchase = new()
                    {
                        PurchaseId = oResponse.Item2.Id,
                        PurchasePayLoad = oResponse.Item2.Payload,
                        PurchaseToken = oResponse.Item2.PurchaseToken,
                        SubscriptionPurchaseDay = oResponse.Item2.TransactionDateUtc,
                        CustomerId = CacheStorageHelper.SelectedProfileId(),
                        EmailAddress = CacheStorageHelper.LoggedInEmailID
                    };
                    // Uses the shared SubscriptionService from ServiceManager, with the product id
                    // as subscriptionType and the channel chosen above.
                    if (await ServiceManager.Instance.SubscriptionService.StorePurchasedSubscription(subscriptionPurchase, subscriptionItem.SubscriptionPurchaseTypeId, channel))
                    {
                        await Application.Current.MainPage.DisplayAlert("Successful subscription", "Thank you for your purchase. Check your subscriptions from settings.", translator1.GetTranslation("Ok")); ;
                        //to reload the page
                        await App.RetrieveService<INavigationService>()?.NavigateAsync("/NavigationPage/LoadingPage");
                    }
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "SubscriptionService", "PurchaseAction");
            }
        }

        #endregion

    }

    /// <summary>
    /// Reply shape for GetPermissionsUpdateStatus.
    /// </summary>
    public class PermissionsUpdateStatus
    {
        public bool cacheEmpty { get; set; }
    }

    /// <summary>
    /// Body posted by SubscriptionService.SubscriptionAgreement.
    /// </summary>
    public class SubscriptionAgreement
    {
        public string MastertId { get; set; }
        public string MemberId { get; set; }
        public int LicenseFlow { get; set; }

    }


    #region GetLicenseCount
    /// <summary>
    /// Reply of GetLicenseCount; every count is held as a string.
    /// </summary>
    public class LicenseCount
    {
        public string TotalLicense { get; set; }
        public string UnUsedLicense { get; set; }
        public string UsedLicense { get; set; }
        public string ChildUsedLicense { get; set; }
        public string ChildTotalLicense { get; set; }
    }
    #endregion


    #region GetSubscriptionAssigned
    /// <summary>
    /// Reply of GetSubscriptionAssignedToMyAccount. There, HasPaidSubscription is also passed to
    /// CacheStorageHelper.
    /// </summary>
    public class ApplicationFeaturesList
    {
        public bool HasPaidSubscription { get; set; }
        public List<ApplicationFeatures> ApplicationFeatures { get; set; }  
    }
    public class ApplicationFeatures
    {
        public string No { get; set; }
        public string Description { get; set; }
        public bool IsEnabled { get; set; }
        public string DescriptionEnum { get; set; }
    }
    #endregion
}
