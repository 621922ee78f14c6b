using System;

/// <summary>
/// Specifies the end of the text selection.
/// </summary>
internal enum SelectionEnd
{
    /// <summary>
    /// The start of the selection.
    /// </summary>
    Start,

    /// <summary>
    /// The end of the selection.
    /// </summary>
    End,

    /// <summary>
    /// Both ends of the selection.
    /// </summary>
    Both
}

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Specifies the different states of the ink.
    /// </summary>
    internal enum InkState
    {
        /// <summary>
        /// The ink is mostly faded and it gets removed from the canvas.
        /// </summary>
        Dry,

        /// <summary>
        /// The ink is newly drawn . No need of fading .
        /// </summary>
        Wet
    }

    /// <summary>
    /// Represents a option to display Line Ending Style.
    /// </summary>
    public enum LineEndingStyle
    {
        /// <summary>
        ///  No line ending style.
        /// </summary>
        None,

        /// <summary>
        ///  Open line ending style.
        /// </summary>
        Open
    }

    /// <summary>
    /// Specific the different types of text markup annotations.
    /// </summary>
    internal enum TextMarkupAnnotationType
    {
        /// <summary>
        /// Highlights the annotation.
        /// </summary>
        Highlight,

        /// <summary>
        /// Underlines the annotation.
        /// </summary>
        Underline,

        /// <summary>
        /// Squiggly the annotation.
        /// </summary>
        Squiggly,

        /// <summary>
        /// Strikes out the annotation.
        /// </summary>
        StrikeOut

    }

    /// <summary>
    /// Specifies the different types of border styles. 
    /// </summary>
    internal enum BorderStyle
    {
        /// <summary>
        /// Defines the solid border style.
        /// </summary>
        Solid,

        /// <summary>
        /// Defines the dashed border style.
        /// </summary>
        Dashed
    }

    /// <summary>
    /// Defines the different types of check box styles.
    /// </summary>
    internal enum CheckBoxStyle
    {
        /// <summary>
        /// Defines the Check box checked style.
        /// </summary>
        Check,

        /// <summary>
        /// Defines the Circle check box checked  style.
        /// </summary>
        Circle,

        /// <summary>
        /// Defines the Cross check box checked style.
        /// </summary>
        Cross,

        /// <summary>
        /// Defines the Diamond check box checked style.
        /// </summary>
        Diamond,

        /// <summary>
        /// Defines the Square check box checked style.
        /// </summary>
        Square,

        /// <summary>
        /// Defines the Star check box checked style.
        /// </summary>
        Star
    }

    /// <summary>
    /// Specifies the display position of an element.
    /// </summary>
    internal enum DisplayPosition
    {
        /// <summary>
        /// Displays at the start.
        /// </summary>
        Start,

        /// <summary>
        /// Displays at the center.
        /// </summary>
        Center,

        /// <summary>
        /// Displays at the end.
        /// </summary>
        End,

        /// <summary>
        /// Determines the position automatically.
        /// </summary>
        Auto
    }

    /// <summary>
    /// Specifies the option to flatten the annotations and form fields while saving the PDF document. Flatten option will remove the form fields and annotation properties from the PDF document.
    /// </summary>
    public enum FlattenOptions
    {
        /// <summary>
        /// Specifies that no flatten option is used while saving the document.
        /// </summary>
        None,

        /// <summary>
        /// Specifies that the annotation and form fields which are not supported by PdfViewer are flattened while saving the document. For example, Attachment annotation.
        /// </summary>
        Unsupported
    }

    /// <summary>
    /// Specifies annotation mode of the PdfViewer.
    /// </summary>
    public enum AnnotationMode
    {
        /// <summary>
        /// No annotation.
        /// </summary>
        None,

        /// <summary>
        /// Square annotation.
        /// </summary>
        Square,

        /// <summary>
        /// Circle annotation.
        /// </summary>
        Circle,

        /// <summary>
        /// Line annotation.
        /// </summary>
        Line,

        /// <summary>
        /// Arrow annotation.
        /// </summary>
        Arrow,

        /// <summary>
        /// Ink annotation.
        /// </summary>
        Ink,

        /// <summary>
        /// Ink eraser
        /// </summary>
        InkEraser,

        /// <summary>
        /// Highlight text markup annotation.
        /// </summary>
        Highlight,

        /// <summary>
        /// Underline text markup annotation.
        /// </summary>
        Underline,

        /// <summary>
        /// StrikeOut text markup annotation.
        /// </summary>
        StrikeOut,

        /// <summary>
        /// Squiggly text markup annotation.
        /// </summary>
        Squiggly,

        /// <summary>
        /// Polyline annotation.
        /// </summary>
        Polyline,

        /// <summary>
        /// Polygon annotation.
        /// </summary>
        Polygon,

        /// <summary>
        /// FreeText annotation.
        /// </summary>
        FreeText
    }

    /// <summary>
    /// Specifies the different types of sticky note icons.
    /// </summary>
    public enum StickyNoteIcon
    {
        /// <summary>
        /// Specifies the note icon.
        /// </summary>
        Note,

        /// <summary>
        /// Specifies the comment icon.
        /// </summary>
        Comment,

        /// <summary>
        /// Specifies the help icon.
        /// </summary>
        Help,

        /// <summary>
        /// Specifies the insert icon.
        /// </summary>
        Insert,

        /// <summary>
        /// Specifies the key icon.
        /// </summary>
        Key,

        /// <summary>
        /// Specifies the new paragraph icon.
        /// </summary>
        NewParagraph,

        /// <summary>
        /// Specifies the paragraph icon.
        /// </summary>
        Paragraph,
    }

    /// <summary>
    /// Specifies the different types of icon to be displayed.
    /// </summary>
    public enum StampType
    {
        /// <summary>
        /// Displays the Approved icon. 
        /// </summary>
        Approved,

        /// <summary>
        /// Displays the Asis icon.
        /// </summary>
        AsIs,

        /// <summary>
        /// Displays the Confidential icon.
        /// </summary>
        Confidential,

        /// <summary>
        /// Displays the Departmental icon.
        /// </summary>
        Departmental,

        /// <summary>
        /// Displays the Draft icon.
        /// </summary>
        Draft,

        /// <summary>
        /// Displays the Experimental icon.
        /// </summary>
        Experimental,

        /// <summary>
        /// Displays the Expired icon.
        /// </summary>
        Expired,

        /// <summary>
        /// Displays the Final icon.
        /// </summary>
        Final,

        /// <summary>
        /// Displays the ForComment icon.
        /// </summary>
        ForComment,

        /// <summary>
        /// Displays the ForPublicRelease icon.
        /// </summary>
        ForPublicRelease,

        /// <summary>
        /// Displays the NotApproved icon.
        /// </summary>
        NotApproved,

        /// <summary>
        /// Displays the NotForPublicRelease icon.
        /// </summary>
        NotForPublicRelease,

        /// <summary>
        /// Displays the Sold icon.
        /// </summary>
        Sold,

        /// <summary>
        /// Displays the TopSecret icon.
        /// </summary>
        TopSecret,

        /// <summary>
        /// Displays the Completed icon.
        /// </summary>
        Completed,

        /// <summary>
        /// Displays the Void icon.
        /// </summary>
        Void,

        /// <summary>
        /// Displays the InformationOnly icon.
        /// </summary>
        InformationOnly,

        /// <summary>
        /// Displays the PreliminaryResults icon.
        /// </summary>
        PreliminaryResults
    }
}
