/*
 * Runs store purchases through Plugin.InAppBilling. Each public method connects, performs one
 * store operation and disconnects in a finally block, so the disconnect happens even after a
 * failed connect or an exception. Purchase and RestoreItemPurchased show alert dialogs themselves,
 * while PurchaseSubscription shows nothing and returns its message as the third tuple item. Every
 * accepted purchase state is logged to App Center Analytics. Failures return false with an empty
 * InAppBillingPurchase rather than null, so callers should test the flag before reading the
 * purchase.
 */
using Fendavo.Mobile.Services;
using Plugin.InAppBilling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using banditoth.MAUI.Multilanguage.Interfaces;
using banditoth.MAUI.Multilanguage;
using System.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.AppCenter.Analytics;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Services.InAppPurchasesServices
{
    public class InAppPurchaseService
    {
        /// <summary>
        /// Resolved from App's service container when the instance is constructed, so that
        /// container has to be ready before this service is created.
        /// </summary>
        private readonly ITranslator translator1 = App.RetrieveService<ITranslator>();
        /// <summary>
        /// Maps four PurchaseError values to fixed English messages. Any other PurchaseError falls
        /// through to the exception's own Message text.
        /// </summary>
        private string ExceptionReasonMessage(InAppBillingPurchaseException purchaseException)
        {
            string Reason = string.Empty;
            switch (purchaseException.PurchaseError)
            {
                case PurchaseError.AppStoreUnavailable:
                    Reason = "Currently the app store seems to be unavailble. Try again later.";
                    break;
                case PurchaseError.BillingUnavailable:
                    Reason = "Billing seems to be unavailable, please try again later.";
                    break;
                case PurchaseError.PaymentInvalid:
                    Reason = "Payment seems to be invalid, please try again.";
                    break;
                case PurchaseError.PaymentNotAllowed:
                    Reason = "Payment does not seem to be enabled/allowed, please try again.";
                    break;
                default:
                    Reason = purchaseException.Message;
                    break;
            }
            return Reason;
        }
        /// <summary>
        /// Uses Application.Current.MainPage, so a main page must be set before a purchase runs.
        /// Only the OK button label is translated; the message itself is shown as passed.
        /// </summary>
        private async Task Displaymessage(string message)
        {
            await Application.Current.MainPage.DisplayAlert("Fendavo", message, translator1.GetTranslation("Ok"));
        }

        /// <summary>
        /// Sends an analytics event, not a crash report. It carries the purchase id, payload,
        /// transaction time (converted with ToString under the current culture) and the cached
        /// login email.
        /// </summary>
        private void SendModelToAppCenter(InAppBillingPurchase purchase)
        {
            Analytics.TrackEvent("Purchase Model, Not Error is only tracking", new Dictionary<string, string>
            { { "purchase.Id :-", purchase.Id },
             { "purchase.Payload :-", purchase.Payload },
             { "purchase.TransactionDateUtc :-", purchase.TransactionDateUtc.ToString() } ,
             { "purchase.EmailAddress :-", CacheStorageHelper.LoggedInEmailID }
            });
        }

        /// <summary>
        /// Item1 reports acceptance and Item2 holds the store purchase. The item type defaults to
        /// Subscription.
        /// </summary>
        public async Task<Tuple<bool, InAppBillingPurchase>> Purchase(string SubscriptionTypeId, ItemType itemType = ItemType.Subscription)
        {
            try
            {
                // A failed connect shows an alert and returns false, and the finally block still
                // calls DisconnectAsync.
                if (!await CrossInAppBilling.Current.ConnectAsync())
                {
                    await Displaymessage("something wrong happened while connecting to the store please try again later");
                    return Tuple.Create(false, new InAppBillingPurchase());
                }
                var purchase = await CrossInAppBilling.Current.PurchaseAsync(SubscriptionTypeId, itemType);
                // Purchased, FreeTrial, Purchasing, Deferred and PaymentPending all return true.
                // Item1 alone therefore does not mean payment has completed; callers that need
                // that must check Item2.State.
                if (purchase.State == PurchaseState.Purchased)
                {
                    SendModelToAppCenter(purchase);
                    return Tuple.Create(true, purchase);
                }
                else if (purchase.State == PurchaseState.FreeTrial)
                {
                    SendModelToAppCenter(purchase);
                    return Tuple.Create(true, purchase);
                }
                else if (purchase.State == PurchaseState.Purchasing)
                {
                    SendModelToAppCenter(purchase);
                    return Tuple.Create(true, purchase);
                }
                else if (purchase.State == PurchaseState.Deferred)
                {
                    SendModelToAppCenter(purchase);
                    return Tuple.Create(true, purchase);
                }
                else if (purchase.State == PurchaseState.PaymentPending)
                {
                    SendModelToAppCenter(purchase);
                    return Tuple.Create(true, purchase);
                }
                // Reached for any state not listed above.
                await Displaymessage("something wrong happened while purchasing from the store please try again later");
                return Tuple.Create(false, new InAppBillingPurchase());
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                // Store exceptions get a mapped message, while the general catch below shows the
                // raw exception message.
                var ReasonValue = ExceptionReasonMessage(purchaseEx);
                await Displaymessage(ReasonValue);
                return Tuple.Create(false, new InAppBillingPurchase());
            }
            catch (Exception ex)
            {
                await Displaymessage(ex.Message);
                return Tuple.Create(false, new InAppBillingPurchase());
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }
        /// <summary>
        /// Returns the same kind of result as Purchase without any UI. Item3 holds the error text,
        /// which is empty on every success path.
        /// </summary>
        public async Task<Tuple<bool, InAppBillingPurchase, string>> PurchaseSubscription(string SubscriptionTypeId, ItemType itemType, string obfuscatedAccountId = null)
        {
            try
            {
                if (!await CrossInAppBilling.Current.ConnectAsync())
                {
                    return Tuple.Create(false, new InAppBillingPurchase(), "something wrong happened while connecting to the store please try again later");
                }
                // The same optional account value is passed for both account parameters of
                // PurchaseAsync.
                var purchase = await CrossInAppBilling.Current.PurchaseAsync(SubscriptionTypeId, itemType, obfuscatedAccountId, obfuscatedAccountId);
                if (purchase.State == PurchaseState.Purchased)
                {
                    // Only a Purchased result on Android is finalized, using
                    // TransactionIdentifier. The other accepted states and other platforms skip
                    // this step.
                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        try
                        {
                            // Any exception here is swallowed, so the purchase is still logged and
                            // returned as success.
                            await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    SendModelToAppCenter(purchase);

                    return Tuple.Create(true, purchase, string.Empty);
                }
                else if (purchase.State == PurchaseState.FreeTrial)
                {
                    SendModelToAppCenter(purchase);
                    return Tuple.Create(true, purchase, string.Empty);
                }
                else if (purchase.State == PurchaseState.Purchasing)
                {
                    SendModelToAppCenter(purchase);
                    return Tuple.Create(true, purchase, string.Empty);
                }
                else if (purchase.State == PurchaseState.Deferred)
                {
                    SendModelToAppCenter(purchase);
                    return Tuple.Create(true, purchase, string.Empty);
                }
                else if (purchase.State == PurchaseState.PaymentPending)
                {
                    SendModelToAppCenter(purchase);
                    return Tuple.Create(true, purchase, string.Empty);
                }
                return Tuple.Create(false, new InAppBillingPurchase(), "something wrong happened while purchasing from the store please try again later");
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                var ReasonValue = ExceptionReasonMessage(purchaseEx);
                return Tuple.Create(false, new InAppBillingPurchase(), ReasonValue);
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, new InAppBillingPurchase(), ex.Message);
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }
        /// <summary>
        /// Returns true only when the store lists a purchase of the given item type whose ProductId
        /// equals SubscriptionTypeId.
        /// </summary>
        public async Task<bool> RestoreItemPurchased(string SubscriptionTypeId, ItemType itemType)
        {
            try
            {
                if (!await CrossInAppBilling.Current.ConnectAsync())
                {
                    await Displaymessage("something wrong happened while connecting to the store please try again later");
                    return false;
                }
                //check purchases
                var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(itemType);
                // The null-conditional call with == true treats a null purchase list like no
                // match. Example: purchases is null, the expression is null, null == true is
                // false, and the user sees "No Purchases to restore".
                if (purchases?.Any(p => p.ProductId == SubscriptionTypeId) == true)
                {
                    //user has purchase
                    await Displaymessage("Purchase restored successfully");
                    return true;
                }
                else
                {
                    //user never made the purchase
                    await Displaymessage("No Purchases to restore");
                    return false;
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                var ReasonValue = ExceptionReasonMessage(purchaseEx);
            }
            catch (Exception ex)
            {
                await Displaymessage(ex.Message);
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }
            // Reached only after one of the catch blocks, so any exception ends in false.
            return false;
        }
    }
}
