// The PDF viewer overrides internal members of these Syncfusion.Maui.Core stand-ins, as it does in the real library.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Syncfusion.Maui.PdfViewer")]
