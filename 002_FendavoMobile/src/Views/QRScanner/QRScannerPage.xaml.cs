/*
 * Scans QR codes with the camera, asking for camera permission when the page appears. Codes
 * containing the marker text go to the view model for navigation; others show a warning alert, one
 * at a time.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using ZXing.Net.Maui;
using System.Linq;
using System;
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.QRScanner;

public partial class QRScannerPage : CustomPageNew
{
    /// <summary>
    /// Set while the wrong-QR alert is open so repeated detections don't stack alerts.
    /// </summary>
    private bool isWrongQrAlertShown;

    public QRScannerPage()
	{
        InitializeComponent();
        // Several codes may be detected per frame, but only each event's first result is used.
        cameraBarcodeReaderView.Options = new BarcodeReaderOptions
        {
            Formats = ZXing.Net.Maui.BarcodeFormat.QrCode,
            AutoRotate = true,
            Multiple = true,
        };
    }

    protected override async void OnAppearing()
    {
        if (await Permissions.CheckStatusAsync<Permissions.Camera>() != PermissionStatus.Granted)
        {
            await Permissions.RequestAsync<Permissions.Camera>();
        }

        base.OnAppearing();
    }

    private async void BarcodesDetected(object sender, BarcodeDetectionEventArgs e)
    {
        BarcodeResult result = e.Results.FirstOrDefault();
        if (result == null)
        {
            return;
        }

        // Plain substring match: the marker may appear anywhere in the scanned text.
        if (result.Value.Contains("halzaprod"))
        {
            QRScannerPageViewModel viewModel = BindingContext as QRScannerPageViewModel;
            // Navigation happens only when the binding context is this view model.
            if (viewModel == null)
            {
                return;
            }

            await viewModel.GoToQRMessagePage(result.Value.ToString());
        }
        else
        {
            if (isWrongQrAlertShown)
            {
                return;
            }

            isWrongQrAlertShown = true;

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await Application.Current.MainPage.DisplayAlert("Wrong QR", "Please try to scan a QR of FENDAVO", "OK");
                }
                finally
                {
                    // Cleared in finally so a failing alert still lets later wrong codes alert.
                    isWrongQrAlertShown = false;
                }
                return;
            });
        }
    }
}
