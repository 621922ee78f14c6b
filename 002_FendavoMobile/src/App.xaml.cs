/*
 * Sets up the app: it registers the Syncfusion license, loads the XAML, and keeps a static service
 * provider for later service lookups. Deep links are saved in Preferences under "NavigateUrl",
 * with Android links reformatted first, and then the app navigates to the Dashboard.
 * RetrieveService only works after Initialize has set Services.
 */
using System;
using CommunityToolkit.Maui;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Prism.Ioc;
using Prism.Maui;
using Syncfusion.Licensing;
using Color = System.Drawing.Color;
using ImageSource = Microsoft.Maui.Controls.ImageSource;
using Prism.Navigation;

namespace Fendavo.Mobile
{
    public partial class App : Application
    {
        public static int screenHeight;
        public static int screenWidth;

        IContainerProvider _container;
        public static IServiceProvider Services { get; private set; }
        public static object ParentActivityOrWindow { get; set; }
        public App(IServiceProvider sp)
        {
            // Syncfusion requires the license to be registered before any of its controls are
            // created, so this runs before InitializeComponent loads the XAML.
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

            InitializeComponent();

            RegisterFeaturesBeta();
        }

        public static void Initialize(IServiceProvider serviceProvider)
        {
            Services = serviceProvider;
        }
        /// <summary>
        /// Resolves through the static provider, not through the container passed to the
        /// constructor.
        /// </summary>
        public static T RetrieveService<T>() => Services.GetService<T>();

        protected override async void OnAppLinkRequestReceived(Uri uri)
        {
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                //If Android device, we convert url to proper format due to difference in url in Android Intent.
                var path = FendavoPagesConstants.AndroidDeepLinkPageName(uri.ToString());
                // Both branches write the same key, so later reads don't depend on the platform.
                Preferences.Set("NavigateUrl", path);
            }
            else
            {
                Preferences.Set("NavigateUrl", uri.ToString());
            }
            AppCenterHelper.AddTrackEvent("App.Open: Deeplink: " + uri.ToString());

            // The URL is stored before navigation starts, so it is already in Preferences when the
            // Dashboard navigation runs.
            var nav = RetrieveService<INavigationService>();
            await nav?.NavigateAsync("/Dashboard");
            base.OnAppLinkRequestReceived(uri);
        }
        void RegisterFeaturesH1()
        {
        }

        void RegisterFeaturesH2()
        {
        }
        void RegisterFeaturesBeta()
        {
        }
    }
}
