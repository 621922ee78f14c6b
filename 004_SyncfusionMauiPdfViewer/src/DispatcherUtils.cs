using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal static class DispatcherUtils
    {
        /// <summary>Runs the action on the element's UI thread; inline when already there or when there is no dispatcher.</summary>
        internal static void Dispatch(BindableObject element, Action action)
        {
            IDispatcher? dispatcher;
            try
            {
                dispatcher = element.Dispatcher;
            }
            catch (InvalidOperationException)
            {
                dispatcher = null; // no dispatcher on this thread or application
            }
            if (dispatcher != null && dispatcher.IsDispatchRequired)
                dispatcher.Dispatch(action);
            else
                action();
        }
    }

    /// <summary>The loading spinner shown over the viewer while a document loads.</summary>
    internal class BusyIndicator : ContentView
    {
        private readonly ActivityIndicator indicator = new ActivityIndicator { Color = Color.FromArgb("#6750A4"), HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };

        internal BusyIndicator()
        {
            Content = indicator;
            IsVisible = false;
            InputTransparent = true;
        }

        internal void CanShowBusy(bool show)
        {
            DispatcherUtils.Dispatch(this, () =>
            {
                indicator.IsRunning = show;
                IsVisible = show;
            });
        }
    }
}
