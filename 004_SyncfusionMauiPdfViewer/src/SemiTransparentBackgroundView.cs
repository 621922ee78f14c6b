namespace Syncfusion.Maui.PdfViewer
{
	internal class SemiTransparentBackgroundView : ContentView
    {
        /// <summary>
        /// Handling the tap here stops it from reaching views under the overlay.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
        {
            // This is used to prevent tap event from being passed through.
        }

        internal SemiTransparentBackgroundView()
        {
            // Alpha 80 gives a tinted overlay that still shows the page beneath it.
            this.BackgroundColor = Color.FromRgba(72, 70, 73, 80);

            var tapgesture = new TapGestureRecognizer();
            tapgesture.Tapped += TapGestureRecognizer_Tapped;
            this.GestureRecognizers.Add(tapgesture);
        }
    }
}
