using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents an interface to perform redo/undo actions.
    /// </summary>
    internal interface IChangeCommand
    {
        /// <summary>
        /// Performs an undo operation.
        /// </summary>
        void Undo();

        /// <summary>
        /// Performs a redo operation.
        /// </summary>
        void Redo();
    }

    /// <summary>
    /// Represents an interface to perform copy/cut/paste/delete actions.
    /// </summary>
    internal interface IAnnotationView
    {
        /// <summary>
        /// Gets or sets the annotation object.
        /// </summary>
        Annotation? Annotation { get; set; }

        /// <summary>
        /// Sets the automation Id.
        /// </summary>
        void SetAutomationId();
    }
}
