/*
 * Hosts a PDF viewing control built from a zoomable scroll view, a document view, a scroll head, a
 * loading indicator and a set of dialogs. Lazily created managers handle the viewport, document
 * parsing, annotations, text selection, text search and undo/redo. A load goes through
 * LoadDocument and CheckReadyToLoad, which prepares the managers and views, to the document
 * manager; its completion event returns to OnDocumentLoadingCompleted, which sizes the views, sets
 * m_isDocumentLoaded, replays queued zoom, page and scroll requests and raises DocumentLoaded.
 * Until the scroll view first reports a ViewportWidth change, loads are only stored and are
 * replayed then. Annotation and form-field edits arrive as loader events and become change-tracker
 * commands behind UndoCommand and RedoCommand.
 */
namespace Syncfusion.Maui.PdfViewer
{
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Devices;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Core;
    using Syncfusion.Maui.Core.Annotations;
    using Microsoft.Maui;
    using Microsoft.Maui.Layouts;
    using Syncfusion.Maui.Core.Internals;
    using Syncfusion.Pdf.Interactive;
    using Syncfusion.Pdf.Parsing;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using Syncfusion.Pdf;
    using System.Windows.Input;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents the SfPDFViewer control.
    /// </summary>
    public class SfPdfViewer : SfView, ITouchListener
    {
        /// <summary>
        /// Identifies the <see cref="IsOutlineViewVisible"/> bindable property. 
        /// </summary>
        public static readonly BindableProperty IsOutlineViewVisibleProperty =
            BindableProperty.Create(nameof(IsOutlineViewVisible), typeof(bool), typeof(Syncfusion.Maui.PdfViewer.SfPdfViewer), false, BindingMode.TwoWay, propertyChanged: OnIsOutlineViewVisibleChanged);

        /// <summary>
        /// Identifies the <see cref="MinZoomFactor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MinZoomFactorProperty =
            BindableProperty.Create(nameof(MinZoomFactor), typeof(double), typeof(SfPdfViewer), 0.25, BindingMode.OneWay, coerceValue: CoerceMinZoom, propertyChanged: OnMinZoomChanged);

        /// <summary>
        /// Identifies the <see cref="MaxZoomFactor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MaxZoomFactorProperty =
            BindableProperty.Create(nameof(MaxZoomFactor), typeof(double?), typeof(SfPdfViewer), 4D, BindingMode.OneWay, coerceValue: CoerceMaxZoom, propertyChanged: OnMaxZoomChanged);

        /// <summary>
        /// Identifies the <see cref="ZoomFactor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ZoomFactorProperty =
            BindableProperty.Create(nameof(ZoomFactor), typeof(double), typeof(SfPdfViewer), 1D, BindingMode.OneWay, coerceValue: CoerceZoom, propertyChanged: OnZoomChanged);

        /// <summary>
        /// Identifies the <see cref="PageNumber"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PageNumberProperty =
            BindableProperty.Create(nameof(PageNumber), typeof(int), typeof(SfPdfViewer), 0, BindingMode.OneWay);

        /// <summary>
        /// Identifies the <see cref="PageCount"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PageCountProperty =
            BindableProperty.Create(nameof(PageCount), typeof(int), typeof(SfPdfViewer), 0, BindingMode.OneWay);

        /// <summary>
        /// Identifies the <see cref="DocumentSource"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DocumentSourceProperty =
            BindableProperty.Create(nameof(DocumentSource), typeof(object), typeof(Syncfusion.Maui.PdfViewer.SfPdfViewer), null, BindingMode.OneWay, propertyChanged: OnDocumentSourceChanged);

        /// <summary>
        /// Identifies the <see cref="ExtentHeight"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ExtentHeightProperty =
            BindableProperty.Create(nameof(ExtentHeight), typeof(double), typeof(SfPdfViewer), 0.0, BindingMode.OneWay);

        /// <summary>
        /// Identifies the <see cref="ExtentWidth"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ExtentWidthProperty =
            BindableProperty.Create(nameof(ExtentWidth), typeof(double), typeof(SfPdfViewer), 0.0, BindingMode.OneWay);

        /// <summary>
        /// Identifies the <see cref="AnnotationMode"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AnnotationModeProperty =
            BindableProperty.Create(nameof(AnnotationMode), typeof(AnnotationMode), typeof(SfPdfViewer), Maui.PdfViewer.AnnotationMode.None, BindingMode.OneWay, propertyChanged: OnAnnotationModeChanged);

        /// <summary>
        /// Identifies the <see cref="VerticalOffset"/> bindable property.
        /// </summary>
        public static readonly BindableProperty VerticalOffsetProperty =
            BindableProperty.Create(nameof(VerticalOffset), typeof(double?), typeof(SfPdfViewer), 0D, BindingMode.OneWay);

        /// <summary>
        /// Identifies the <see cref="HorizontalOffset"/> bindable property.
        /// </summary>
        public static readonly BindableProperty HorizontalOffsetProperty =
            BindableProperty.Create(nameof(HorizontalOffset), typeof(double?), typeof(SfPdfViewer), 0D, BindingMode.OneWay);

        /// <summary>
        /// Identifies the <see cref="ShowScrollHead"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowScrollHeadProperty =
            BindableProperty.Create(nameof(ShowScrollHead), typeof(bool), typeof(SfPdfViewer), true, BindingMode.OneWay, propertyChanged: OnShowScrollHeadPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="EnableDocumentLinkNavigation"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableDocumentLinkNavigationProperty =
            BindableProperty.Create(nameof(EnableDocumentLinkNavigation), typeof(bool), typeof(SfPdfViewer), true, BindingMode.OneWay, propertyChanged: OnEnableDocumentLinkAnnotationPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="EnableHyperlinkNavigation"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableHyperlinkNavigationProperty =
            BindableProperty.Create(nameof(EnableHyperlinkNavigation), typeof(bool), typeof(SfPdfViewer), true, BindingMode.OneWay, propertyChanged: OnEnableHyperlinkNavigationPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="TextSearchSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextSearchSettingsProperty =
            BindableProperty.Create(nameof(TextSearchSettings), typeof(TextSearchSettings), typeof(SfPdfViewer), new TextSearchSettings(), BindingMode.OneWay);

        /// <summary>
        /// Identifies the <see cref="TextSelectionSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextSelectionSettingsProperty =
            BindableProperty.Create(nameof(TextSelectionSettings), typeof(TextSelectionSettings), typeof(SfPdfViewer), new TextSelectionSettings(), BindingMode.OneWay);

        /// <summary>
        /// Identifies the <see cref="EnableTextSelection"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableTextSelectionProperty =
            BindableProperty.Create(nameof(EnableTextSelection), typeof(bool), typeof(SfPdfViewer), true, BindingMode.OneWay, propertyChanged: OnEnableTextSelectionPropertyChanged);

        /// <summary>
        /// Becomes true only inside the dispatched block of OnDocumentLoadingCompleted, after the
        /// views are sized, and Unload sets it back to false. While it is false, ZoomTo,
        /// ScrollToOffset and GoToPage queue their requests, IsOutlineViewVisible ignores writes,
        /// SearchTextAsync returns null and the page commands report CanExecute false.
        /// </summary>
        private bool m_isDocumentLoaded;
        /// <summary>
        /// Turns true the first time the scroll view raises a ViewportWidth change. Until then the
        /// load methods only store their inputs through BackupLoadInputs, and setting
        /// DocumentSource does not load. OnScrollViewPropertyChanged replays the stored source at
        /// that point.
        /// </summary>
        private bool m_isControlLoaded = false;
        /// <summary>
        /// Created once by CheckViewportManagerReady and kept across documents. It tracks the
        /// visible pages and CurrentPageNumber, and it is handed to both the scroll view and the
        /// document view.
        /// </summary>
        private ViewportManager m_viewportManager;
        /// <summary>
        /// Parses documents and raises the completed, failed and password events that drive the
        /// load flow. It is created once by CheckDocumentManagerReady and reused, with
        /// UnloadCurrentDocument called between documents.
        /// </summary>
        private PdfDocumentManager m_documentManager;
        /// <summary>
        /// Created on the first search after a load and set to null by Unload, so each document
        /// gets a fresh search manager.
        /// </summary>
        private TextSearchManager m_textSearchManager;
        /// <summary>
        /// Created once in CheckReadyToLoad. Changes to EnableTextSelection and pan-mode requests
        /// write its EnableTextSelection flag directly.
        /// </summary>
        private TextInfoManager m_textInfoManager;
        /// <summary>
        /// These three fields hold zoom, scroll and page requests made while no document is loaded.
        /// ExecutePreloadRequests replays them after a load and clears the zoom request.
        /// OnDocumentLoaded clears the page and scroll requests, and their presence also decides
        /// whether the scroll position is reset to the top.
        /// </summary>
        private double? m_zoomToRequest;
        private Point? m_scrollToRequest;
        private int? m_goToPageRequest;
        /// <summary>
        /// Stored with deferred or source-change loads, so OnDocumentSourceChanged and the first
        /// ViewportWidth change can pass the password again. ClearBackupLoadInputs sets it back to
        /// null after a completed or failed load.
        /// </summary>
        private string m_password;
        /// <summary>
        /// Flatten options of the last stored load. They are reused by DocumentSource changes,
        /// password resubmission and password-event reloads. Unlike the password, they are not
        /// cleared after a load.
        /// </summary>
        private FlattenOptions? flattenOptions = FlattenOptions.None;
        /// <summary>
        /// Token source of the load in progress. LoadDocumentAsync cancels and replaces it, and
        /// CheckReadyToLoad hands it to the document manager. OnDocumentLoaded reports a
        /// cancellation instead of raising DocumentLoaded when it has been cancelled.
        /// </summary>
        private CancellationTokenSource m_cancellationTokenSource = null;
        /// <summary>
        /// Created on first need by CheckAnnotationsLoaderReady, which merely reading Annotations
        /// or FormFields also triggers. It owns the annotation and form-field collections and
        /// raises the events that this class turns into undo records and public events.
        /// </summary>
        private AnnotationsLoader annotationsLoader;
        /// <summary>
        /// Undo/redo stack. CheckChangeTrackerReady creates it on the first recorded change, and
        /// ResetState clears its stacks on unload.
        /// </summary>
        private ChangeTracker changeTracker;
        /// <summary>
        /// Arguments of the last PasswordRequested event. They carry the document source that
        /// PasswordDialog_OnSubmitted reloads with the typed password. UnloadPasswordEventArgs
        /// releases and clears them.
        /// </summary>
        private PasswordRequestedEventArgs m_passwordRequestedEventArgs;
        private KeyboardGestureManager m_keyboardGestureManager;
        /// <summary>
        /// Null until a load is stored or started. LoadDocument(object) treats both null and true
        /// as asynchronous and only false as synchronous. ClearBackupLoadInputs resets it to false.
        /// </summary>
        private bool? m_isAsynchronousLoadRequest;
        /// <summary>
        /// Display density, read on the UI thread once the scroll view has loaded. CheckReadyToLoad
        /// passes it to the document manager only after it has been read.
        /// </summary>
        private double? m_density = null;
        /// <summary>
        /// Cached outline, built on demand by the DocumentOutline getter and cleared by
        /// UnloadOutlineView.
        /// </summary>
        private ObservableCollection<OutlineElement> documentOutline;
        /// <summary>
        /// Exists only while AnnotationMode is InkEraser. OnTouch does nothing while it is null.
        /// </summary>
        private InkEraserView eraserPointer;
        /// <summary>
        /// True between a Pressed and a Released pointer action, so Moved events erase only while
        /// the pointer is down.
        /// </summary>
        private bool eraserPressed = false;
        /// <summary>
        /// Copies of the ink annotations on the touched page, taken from their point collections at
        /// each eraser press. This is a separate list from the BackupAnnotations property.
        /// </summary>
        private List<InkAnnotation> BackUpAnnotations = new List<InkAnnotation>();
        /// <summary>
        /// Last layout orientation, derived from the viewer's own width and height. OnSizeAllocated
        /// compares each new size against it.
        /// </summary>
        private DisplayOrientation previousDeviceOrientation;
        /// <summary>
        /// Free-text annotation the free-text dialog is editing. FreeTextDialog_OkClicked writes
        /// the entered text into it.
        /// </summary>
        private FreeTextAnnotation? freeText;
        /// <summary>
        /// Border and label of the free-text hint. CreateFreeTextToast replaces both each time
        /// FreeText mode is entered.
        /// </summary>
        private Border toast;
        private Label toastText;

        internal const string PrimaryBackgroundColor = "#F3EDF7";
        internal const string PrimaryForegroundColor = "#1C1B1F";

        ////Dialogs
        private PasswordDialog? passwordDialog;
        /// <summary>
        /// Dialogs are created on first use and kept. The password, message, hyperlink, sticky-note
        /// and free-text dialogs are reused. The list box, combo box and signature dialogs are
        /// rebuilt for every tapped field, because they are constructed around that field.
        /// </summary>
        private MessageDialog? messageDialog;
        private HyperlinkDialog? hyperlinkDialog;
        private StickyNoteDialog? stickyNoteDialog;
        private ListBoxFormFieldListDialog? listBoxFormFieldListDialog;
        private ComboBoxFormFieldListDialog? comboBoxFormFieldListDialog;
        private SignaturePadDialog? signatureFieldDialog;
        private FreeTextDialog? freeTextDialog;

        /// <summary>
        /// Initialize a new instance of <see cref="SfPdfViewer" /> class.
        /// </summary>
        public SfPdfViewer()
        {
            // Builds the child views and commands first, because the bindable property callbacks
            // and later steps reach for ScrollView.
            InitializeComponent();
            // Baseline for OnSizeAllocated, which flags a re-render only when the layout
            // orientation differs from the last one seen.
            this.previousDeviceOrientation = DeviceDisplay.MainDisplayInfo.Orientation;
            LicenseHelper.ValidateLicense(this);
            // Registers the default localized resources that the dialog titles, messages and toast
            // text are looked up from.
            Syncfusion.Maui.Core.Localization.LocalizationResourceAccessor.InitializeDefaultResource("Syncfusion.Maui.PdfViewer.Resources.SfPdfViewer");
        }

        /// <summary>
        /// The scroll view is created first because CreateScrollHeadView reads ScrollView and the
        /// zoom coercion callbacks go through it. Children are added as scroll view, scroll head,
        /// then loading indicator. Setting MinZoomFactor to 1 replaces the bindable default of 0.25
        /// once the scroll view exists, so the value is coerced by and copied into it. The ink and
        /// eraser settings are subscribed once, and AnnotationSettings is assigned only by its
        /// initializer.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = Color.FromArgb("#FFE7E0EC");
            AddScrollView();
            PropertyChanged += OnPdfViewerPropertyChanged!;
            m_keyboardGestureManager = new KeyboardGestureManager(this);
            ScrollHeadView = CreateScrollHeadView();
            Children.Add(ScrollHeadView);
            MinZoomFactor = 1D;
            AddLoadingIndicator();
            InitializeCommands();
            this.AnnotationSettings.Ink.PropertyChanged += InkSettings_PropertyChanged!;
            this.AnnotationSettings.InkEraser.PropertyChanged += InkEraserSettings_PropertyChanged!;
        }

        /// <summary>
        /// Reacts to any eraser setting change, not only Thickness, and first notifies the document
        /// view for the current page. An existing eraser pointer keeps its top-left corner and
        /// becomes a square as wide and tall as the thickness. For example, thickness 30 with the
        /// pointer at (100,200) gives bounds (100,200,30,30). The pointer is then redrawn.
        /// </summary>
        private void InkEraserSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DocumentView?.InkEraserThicknessChanged(PageNumber);
            if (eraserPointer != null)
            {
                float x = (float)eraserPointer.Bounds.X;
                float y = (float)eraserPointer.Bounds.Y;
                float width = this.AnnotationSettings.InkEraser.Thickness;
                float height = this.AnnotationSettings.InkEraser.Thickness;
                AbsoluteLayout.SetLayoutBounds(eraserPointer, new RectF(x, y, width, height));
                eraserPointer.Thickness = this.AnnotationSettings.InkEraser.Thickness;
                eraserPointer.InvalidateDrawable();
            }
        }

        /// <summary>
        /// In ink mode, a changed color, border width or opacity is pushed onto the session's
        /// strokes that are not yet confirmed, so strokes already drawn follow the settings.
        /// Confirmed inks, other property names and all other modes are left alone.
        /// </summary>
        private void InkSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.AnnotationMode == Maui.PdfViewer.AnnotationMode.Ink)
            {
                if (annotationsLoader != null && annotationsLoader.UnconfirmedInks != null)
                {
                    foreach (InkAnnotation ink in annotationsLoader.UnconfirmedInks)
                    {
                        // The case labels must match the property names raised by the ink settings
                        // object. Any other name passes through the switch with no effect.
                        switch (e.PropertyName)
                        {
                            case "Color":
                                ink.Color = this.AnnotationSettings.Ink.Color;
                                break;
                            case "BorderWidth":
                                ink.BorderWidth = this.AnnotationSettings.Ink.BorderWidth;
                                break;
                            case "Opacity":
                                ink.Opacity = this.AnnotationSettings.Ink.Opacity;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zoomable scroll host created in InitializeComponent. Its PropertyChanged events drive
        /// the control-loaded flag, page tracking, zoom sync and the scroll head position.
        /// </summary>
        internal SfInteractiveScrollViewExt? ScrollView { get; set; }

        internal BusyIndicator? LoadingIndicator { get; set; }

        /// <summary>
        /// Created on the first load by CheckDocumentViewIsReady and set as the scroll view's
        /// content. It is null before that, which is why annotations added earlier go to
        /// BackupAnnotations.
        /// </summary>
        internal PdfDocumentView? DocumentView { get; set; }

        /// <summary>
        /// Created by the first ShowOutlineView call after a document loads, then reused.
        /// </summary>
        internal OutlineView? OutlineView { get; set; }

        /// <summary>
        /// Hidden until a document loads. It displays PageNumber and moves with ScrollYProportion.
        /// </summary>
        internal ScrollHeadView? ScrollHeadView { get; set; }

        /// <summary>
        /// Annotations added while no DocumentView exists. The list is handed to the annotations
        /// loader when the loader is created.
        /// </summary>
        internal List<Annotation> BackupAnnotations { get; set; } = new List<Annotation>();

        /// <summary>
        /// Gets the <see cref="AnnotationSettings"/> class.
        /// </summary>
        public AnnotationSettings AnnotationSettings { get; private set; } = new AnnotationSettings();

        /// <summary>
        /// Gets or sets the source of PDF document.
        /// </summary>
        public object DocumentSource
        {
            get { return (object)this.GetValue(DocumentSourceProperty); }
            set { this.SetValue(DocumentSourceProperty, value); }
        }

        /// <summary>
        /// Gets the client rectangle of the <see cref="SfPdfViewer"/>.
        /// </summary>
        public Rect ClientRectangle
        {
            // Uses the scroll view's viewport size. While the viewport height is still 0, as
            // before the first layout, the scroll view's own Height is used instead. For example,
            // viewport width 400, viewport height 0 and scroll view height 700 give (0,0,400,700).
            // With no scroll view the result is Rect.Zero.
            get
            {
                if (this.ScrollView != null && this.ScrollView.ViewportHeight != 0)
                {
                    return new Rect(0, 0, this.ScrollView.ViewportWidth, this.ScrollView.ViewportHeight);
                }
                else if (this.ScrollView != null && this.ScrollView.ViewportHeight == 0)
                {
                    return new Rect(0, 0, this.ScrollView.ViewportWidth, this.ScrollView.Height);
                }
                else
                {
                    return Rect.Zero;
                }
            }
        }

        /// <summary>
        /// Gets the height of the zoomed document, representing the vertical extent including padding.
        /// </summary>
        public double ExtentHeight
        {
            // The getter floors the stored value, so a stored 1234.7 reads as 1234.
            // UpdateExtentDimensions also floors before storing. The setter raises PropertyChanged
            // explicitly after SetValue.
            get { return Math.Floor((double)GetValue(ExtentHeightProperty)); }
            private set { SetValue(ExtentHeightProperty, value); OnPropertyChanged(nameof(ExtentHeight)); }
        }

        /// <summary>
        /// Gets the width of the zoomed document, representing the horizontal extent including padding.
        /// </summary>
        public double ExtentWidth
        {
            // Same flooring as ExtentHeight, applied to the horizontal extent.
            get { return Math.Floor((double)GetValue(ExtentWidthProperty)); }
            private set { SetValue(ExtentWidthProperty, value); OnPropertyChanged(nameof(ExtentWidth)); }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="SfPdfViewer" /> is in annotation mode.
        /// </summary>
        public AnnotationMode AnnotationMode
        {
            get { return (AnnotationMode)GetValue(AnnotationModeProperty); }
            set { SetValue(AnnotationModeProperty, value); }
        }

        /// <summary>
        /// Gets the collection of all the annotation currently present in the PDF.
        /// </summary>
        /// <value>
        /// The collection of <see cref="Annotation"/>.
        /// </value>
        public ReadOnlyObservableCollection<Annotation> Annotations
        {
            // Reading this creates the annotations loader, and through it the document manager, if
            // they do not exist yet. Each call wraps the loader's live collection in a new
            // read-only view, so the result reflects later changes but is a different object every
            // time.
            get
            {
                this.CheckAnnotationsLoaderReady();
                if (annotationsLoader != null)
                {
                    return new ReadOnlyObservableCollection<Annotation>(annotationsLoader.Annotations);
                }
                
                return new ReadOnlyObservableCollection<Annotation>(new ObservableCollection<Annotation>());
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="FormField"/> present in the PDF document.
        /// </summary>
        /// <value>
        /// The collection of <see cref="FormField" />.
        /// </value>
        public ReadOnlyObservableCollection<FormField> FormFields
        {
            // Works like Annotations but over the loader's form fields. It also creates the loader
            // on first read.
            get
            {
                this.CheckAnnotationsLoaderReady();
                if (annotationsLoader != null)
                {
                    return new ReadOnlyObservableCollection<FormField>(annotationsLoader.FormFields);
                }

                return new ReadOnlyObservableCollection<FormField>(new ObservableCollection<FormField>());
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the outline view is visible in the document. The default value is false.
        /// </summary>
        /// <value>
        /// <b>True</b> if the outline view is visible in the document; otherwise, <b>false</b>.
        /// </value>
        public bool IsOutlineViewVisible
        {
            get
            {
                return (bool)GetValue(IsOutlineViewVisibleProperty);
            }

            set
            {
                // Writes are dropped while no document is loaded, so setting true before a load
                // neither opens the outline nor stores the value. The property must be set again
                // after DocumentLoaded.
                if (m_isDocumentLoaded)
                {
                    SetValue(IsOutlineViewVisibleProperty, value);
                }
            }
        }

        /// <summary>
        /// Gets the total pages of the loaded PDF.
        /// </summary>
        public int PageCount
        {
            get { return (int)GetValue(PageCountProperty); }
            private set { SetValue(PageCountProperty, value); }
        }

        /// <summary>
        /// Gets the current page being displayed on <see cref="SfPdfViewer"/>.
        /// </summary>
        public int PageNumber
        {
            get { return (int)GetValue(PageNumberProperty); }
            // Set from the viewport manager's CurrentPageNumber in OnViewportPropertyChanged. The
            // scroll head text is bound to it.
            internal set { SetValue(PageNumberProperty, value); }
        }

        /// <summary>
        /// Gets or sets the level to which a document can be magnified.
        /// </summary>
        /// <remarks>Zoom levels can be lessen than 1. This property takes a double value. Default value is 1.</remarks>
        public double ZoomFactor
        {
            get { return (double)GetValue(ZoomFactorProperty); }
            // Goes through CoerceZoom and then OnZoomChanged. That callback zooms the scroll view,
            // or queues the value until a document is loaded.
            set { SetValue(ZoomFactorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minimum zoom percentage of the document.
        /// </summary>
        /// <remarks>
        /// The minimum zoom percentage of the document can be any positive double value.
        /// The default value of MinZoomFactor is 25% (0.25).
        /// </remarks>
        public double MinZoomFactor
        {
            get { return (double)GetValue(MinZoomFactorProperty); }
            set { SetValue(MinZoomFactorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the maximum zoom percentage of the document.
        /// </summary>
        /// <remarks>
        /// The maximum zoom percentage of the document can be any positive double value.
        /// The default value of MaxZoomFactor is 400% (4.0).
        /// </remarks>
        public double MaxZoomFactor
        {
            get { return (double)GetValue(MaxZoomFactorProperty); }
            set { SetValue(MaxZoomFactorProperty, value); }
        }

        /// <summary>
        /// Gets the vertical offset of the single page being displayed in the PDF Viewer.
        /// </summary>
        public double? VerticalOffset
        {
            get { return (double?)GetValue(VerticalOffsetProperty); }
            // CreateScrollView binds this to the scroll view's ScrollY. The private setter is not
            // called in this class, so the binding is what keeps the value current.
            private set { SetValue(VerticalOffsetProperty, value); }
        }

        /// <summary>
        /// Gets the horizontal offset of the single page being displayed in the PDF Viewer.
        /// </summary>
        public double? HorizontalOffset
        {
            get { return (double?)GetValue(HorizontalOffsetProperty); }
            // Bound to the scroll view's ScrollX by CreateScrollView, in the same way as
            // VerticalOffset.
            private set { SetValue(HorizontalOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the scrollhead should be shown to enable quick scrolling.
        /// </summary>
        public bool ShowScrollHead
        {
            get { return (bool)GetValue(ShowScrollHeadProperty); }
            set { SetValue(ShowScrollHeadProperty, value); }
        }

        /// <summary>
        /// Gets the text search settings associated with the <see cref="SfPdfViewer"/>.
        /// </summary>
        public TextSearchSettings TextSearchSettings
        {
            get { return (TextSearchSettings)GetValue(TextSearchSettingsProperty); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the navigation of document links is enabled in <see cref="SfPdfViewer"/>.
        /// If set to <b>true</b>, tapping on a document link will navigate to the corresponding destination within the PDF.
        /// If set to <b>false</b>, document link navigation is disabled, and tapping on a document link will have no effect.
        /// </summary>
        public bool EnableDocumentLinkNavigation
        {
            get { return (bool)GetValue(EnableDocumentLinkNavigationProperty); }
            set { SetValue(EnableDocumentLinkNavigationProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the navigation using hyperlinks is enabled in <see cref="SfPdfViewer"/>.
        /// If set to <b>true</b>, hyperlinks within the PDF document can be used to open a prompt.
        /// If set to <b>false</b>, hyperlink navigation is disabled, and it will have no effect.
        /// </summary>
        public bool EnableHyperlinkNavigation
        {
            get { return (bool)GetValue(EnableHyperlinkNavigationProperty); }
            set { SetValue(EnableHyperlinkNavigationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text selection settings associated with the <see cref="SfPdfViewer"/>.
        /// </summary>
        public TextSelectionSettings TextSelectionSettings
        {
            get { return (TextSelectionSettings)GetValue(TextSelectionSettingsProperty); }
            set { SetValue(TextSelectionSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text selection is enabled in <see cref="SfPdfViewer"/>.
        /// </summary>
        /// <value>
        /// <c>true</c> if the text selection is enabled; otherwise, <c>false</c>.
        /// The default value is <c>true</c>.
        /// </value>
        public bool EnableTextSelection
        {
            get { return (bool)GetValue(EnableTextSelectionProperty); }
            set { SetValue(EnableTextSelectionProperty, value); }
        }

        /// <summary>
        /// Gets the document outline of the loaded PDF document.
        /// </summary>
        public IReadOnlyList<OutlineElement>? DocumentOutline
        {
            get
            {
                // The outline is built from the loaded document's top-level bookmarks when first
                // read. It is rebuilt whenever the cache is null or empty, such as after
                // UnloadOutlineView clears it. Before any document is loaded, the result is null.
                if (m_documentManager != null && m_documentManager.LoadedDocument != null && (documentOutline == null || documentOutline.Count == 0))
                {
                    PopulateDocumentOutline(m_documentManager.LoadedDocument.Bookmarks);
                }

                return documentOutline;
            }
        }

        /// <summary>
        /// Gets the command to move to the specific page given in the parameter.
        /// </summary>
        public ICommand? GoToPageCommand { get; private set; }

        /// <summary>
        /// Gets the command to move to the previous page of the <see cref="SfPdfViewer"/>.
        /// </summary>
        public ICommand? GoToPreviousPageCommand { get; private set; }

        /// <summary>
        /// Gets the command to move to the next page of the SfPdfViewer.
        /// </summary>
        public ICommand? GoToNextPageCommand { get; private set; }

        /// <summary>
        /// Gets the command to move to the first page of the <see cref="SfPdfViewer"/>.
        /// </summary>
        public ICommand? GoToFirstPageCommand { get; private set; }

        /// <summary>
        /// Gets the command to move to the last page of the <see cref="SfPdfViewer"/>.
        /// </summary>
        public ICommand? GoToLastPageCommand { get; private set; }

        /// <summary>
        /// Gets the command to scroll to the specific offset given in parameter.
        /// </summary>
        public ICommand? ScrollToOffsetCommand { get; private set; }

        /// <summary>
        /// Gets the command to load the document for given source in the parameter.
        /// </summary>
        public ICommand? LoadDocumentCommand { get; private set; }

        /// <summary>
        /// Gets the command to save the modified document into the stream.
        /// </summary>
        public ICommand? SaveDocumentCommand { get; private set; }

        /// <summary>
        /// Gets the command to undo
        /// </summary>
        public ICommand? UndoCommand { get; private set; }

        /// <summary>
        /// Gets the command to redo
        /// </summary>
        public ICommand? RedoCommand { get; private set; }

        /// <summary>
        /// Gets the command to remove all annotations present in the document.
        /// </summary>
        public ICommand? RemoveAllAnnotationsCommand { get; private set; }

        /// <summary>
        /// Gets the command to search the specified string in the document.
        /// </summary>
        public ICommand? SearchTextCommand { get; private set; }

        /// <summary>
        /// Gets or sets the last touch point.
        /// </summary>
        private Point LastTouchPoint { get; set; }

        /// <summary>
        /// Event raised when the document is unloaded.
        /// </summary>
        public event EventHandler<EventArgs>? DocumentUnloaded;

        /// <summary>
        /// The event notifies when any annotations are selected. The event arguments include the respective annotation instance.
        /// </summary>
        public event EventHandler<AnnotationEventArgs>? AnnotationSelected;

        /// <summary>
        /// The event notifies when an annotation is deselected.
        /// </summary>
        public event EventHandler<AnnotationEventArgs>? AnnotationDeselected;

        /// <summary>
        /// The event notifies when an annotation has been edited.
        /// </summary>
        public event EventHandler<AnnotationEventArgs>? AnnotationEdited;

        /// <summary>
        /// The event notifies when an annotation has been added.
        /// </summary>
        public event EventHandler<AnnotationEventArgs>? AnnotationAdded;

        /// <summary>
        /// The event notifies when an annotation has been removed.
        /// </summary>
        public event EventHandler<AnnotationEventArgs>? AnnotationRemoved;

        /// <summary>
        /// Event raised when document is loaded successfully.
        /// </summary>
        public event EventHandler<EventArgs>? DocumentLoaded;

        /// <summary>
        /// Event raised when document fails to load.
        /// </summary>
        public event EventHandler<DocumentLoadFailedEventArgs>? DocumentLoadFailed;

        /// <summary>
        /// Event raised when document is encrypted.
        /// </summary>
        public event EventHandler<PasswordRequestedEventArgs>? PasswordRequested;

        /// <summary>
        /// The event raised when any hyperlink annotation is tapped.
        /// </summary>
        public event EventHandler<HyperlinkClickedEventArgs>? HyperlinkClicked;

        /// <summary>
        /// Event raised when text search progress is changed.
        /// </summary>
        public event EventHandler<TextSearchProgressEventArgs>? TextSearchProgress;

        /// <summary>
        /// Event raised when text selection changed.
        /// </summary>
        public event EventHandler<TextSelectionChangedEventArgs>? TextSelectionChanged;

        /// <summary>
        /// The event notifies when a <see cref="SfPdfViewer"/> is tapped.
        /// </summary>
        public event EventHandler<GestureEventArgs>? Tapped;

        /// <summary>
        /// The event notifies when a <see cref="FormField"/> value has been changed.
        /// </summary>
        public event EventHandler<FormFieldValueChangedEventArgs>? FormFieldValueChanged;

        /// <summary>
        /// The event notifies when a <see cref="FormField"/> is focused or un-focused.
        /// </summary>
        public event EventHandler<FormFieldFocusChangedEvenArgs>? FormFieldFocusChanged;

        /// <summary>
        /// Coerces the minimum zoom percentage value in order to prevent the assignment of values greater than maximum zoom
        /// as minimums.
        /// </summary>
        /// <param name="bindable">Instance of the <see cref="SfPdfViewer"/> control.</param>
        /// <param name="value">Value to be assigned to the <see cref="MinZoomFactorProperty"/>.</param>
        /// <returns>The minimum zoom percentage less than maximum zoom percentage.</returns>
        private static object CoerceMinZoom(BindableObject bindable, object value)
        {
            // Delegates the clamp to the scroll view, which holds both zoom limits. CoerceZoom and
            // CoerceMaxZoom follow the same pattern.
            if (bindable is SfPdfViewer pdfViewer)
            {
                value = pdfViewer.ScrollView?.GetCoercedMinZoom(value);
            }

            return value;
        }

        /// <summary>
        /// Coerces the specified zoom percentage in order to prevent the assignment of values greater than maximum zoom and less than minimum zoom
        /// as specified zoom percentage.
        /// </summary>
        /// <param name="bindable">Instance of the <see cref="SfPdfViewer"/> control.</param>
        /// <param name="value">Value to be assigned to the <see cref="ZoomFactorProperty"/>.</param>
        /// <returns>The value less than maximum zoom percentage and greater than minimum zoom percentage.</returns>
        private static object CoerceZoom(BindableObject bindable, object value)
        {
            // Keeps ZoomFactor within the scroll view's current minimum and maximum before
            // OnZoomChanged sees the value.
            if (bindable is SfPdfViewer pdfViewer)
            {
                value = pdfViewer.ScrollView?.GetCoercedZoom(value);
            }

            return value;
        }

        /// <summary>
        /// Coerces the maximum zoom percentage value in order to prevent the assignment of values less than minimum zoom
        /// as maximums.
        /// </summary>
        /// <param name="bindable">Instance of the <see cref="SfPdfViewer"/> control.</param>
        /// <param name="value">Value to be assigned to the <see cref="MaxZoomFactorProperty"/>.</param>
        /// <returns>The maximum zoom percentage greater than minimum zoom percentage.</returns>
        private static object CoerceMaxZoom(BindableObject bindable, object value)
        {
            // Lets the scroll view keep the maximum from falling below its minimum.
            if (bindable is SfPdfViewer pdfViewer)
            {
                value = pdfViewer.ScrollView?.GetCoercedMaxZoom(value);
            }

            return value;
        }

        /// <summary>
        /// Triggers when minimum zoom percentage property value is changed.
        /// </summary>
        /// <param name="bindable">Instance of the <see cref="SfPdfViewer"/>control.</param>
        /// <param name="oldValue">Old value of <see cref="MinZoomFactorProperty"/>.</param>
        /// <param name="newValue">New value of <see cref="MinZoomFactorProperty"/>.</param>
        private static void OnMinZoomChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfPdfViewer pdfViewer)
            {
                // Copies the coerced minimum into the scroll view so pinch zoom uses the same
                // lower limit. OnMaxZoomChanged mirrors the maximum the same way.
                if (pdfViewer.ScrollView != null)
                    pdfViewer.ScrollView.MinZoomFactor = (double)newValue;
            }
        }

        /// <summary>
        /// Triggers when the <see cref="SfPdfViewer.IsOutlineViewVisible"/> property is changed.
        /// </summary>
        /// <param name="bindable">Instance of the <see cref="SfPdfViewer"/>control.</param>
        /// <param name="oldValue">Old value of <see cref="IsOutlineViewVisibleProperty"/>.</param>
        /// <param name="newValue">New value of <see cref="IsOutlineViewVisibleProperty"/>.</param>
        private static void OnIsOutlineViewVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Reacts only to bool values. Showing the outline goes through ShowOutlineView, which
            // first closes every open dialog.
            if (bindable is SfPdfViewer pdfViewer && newValue is bool isOutlineVisible)
            {
                if (isOutlineVisible)
                {
                    // Use the ShowOutlineView method to display the outline.
                    pdfViewer.ShowOutlineView();
                }
                else
                {
                    // Use the Close method of the OutlineView class to close the outline.
                    pdfViewer.OutlineView?.Close();
                }
            }
        }

        /// <summary>
        /// Triggers when maximum zoom percentage property value is changed.
        /// </summary>
        /// <param name="bindable">Instance of the <see cref="SfPdfViewer"/>control.</param>
        /// <param name="oldValue">Old value of <see cref="MaxZoomFactorProperty"/>.</param>
        /// <param name="newValue">New value of <see cref="MaxZoomFactorProperty"/>.</param>
        private static void OnMaxZoomChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfPdfViewer pdfViewer)
            {
                if (pdfViewer.ScrollView != null)
                    pdfViewer.ScrollView.MaxZoomFactor = (double)newValue;
            }
        }

        /// <summary>
        /// Triggers when <see cref="AnnotationMode"/> changes.
        /// </summary>
        /// <param name="bindable">Instance of the <see cref="SfPdfViewer"/>control.</param>
        /// <param name="oldValue">Old value of <see cref="AnnotationModeProperty"/>.</param>
        /// <param name="newValue">New value of <see cref="AnnotationModeProperty"/>.</param>
        private static void OnAnnotationModeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfPdfViewer pdfViewer)
            {
                // Any open sticky-note dialog is closed after the mode switch, so its edit does
                // not stay on screen in the new mode.
                pdfViewer.OnAnnotationModeChanged((AnnotationMode)newValue);
                pdfViewer.CloseDialog(pdfViewer.stickyNoteDialog);
            }
        }

        /// <summary>
        /// Triggers when document source of <see cref="SfPdfViewer"/> changes.
        /// </summary>
        /// <param name="bindable">Instance of the pdf viewer.</param>
        /// <param name="oldValue">Old value of <see cref="DocumentSourceProperty"/></param>
        /// <param name="newValue">New value of <see cref="DocumentSourceProperty"/></param>
        private static void OnDocumentSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfPdfViewer pdfViewer)
            {
                // A non-null source loads at once only after the control has loaded. Before that
                // nothing happens here, and the first ViewportWidth change in
                // OnScrollViewPropertyChanged loads DocumentSource instead. A null source unloads
                // the current document.
                if (newValue != null)
                {
                    if (pdfViewer.m_isControlLoaded)
                    {
                        pdfViewer.m_isAsynchronousLoadRequest = true; // Need to load asynchronously because target platform has initialized
                        // Reuses the stored password and flatten options, so a source stored
                        // through BackupLoadInputs keeps its other inputs.
                        pdfViewer.LoadDocument(newValue, pdfViewer.m_password, pdfViewer.flattenOptions);
                    }
                }
                else
                {
                    pdfViewer.Unload();
                }
            }
        }

        /// <summary>
        /// Triggers when ShowScrollHead property changes.
        /// </summary>
        /// <param name="bindable">Instance of the pdf viewer.</param>
        /// <param name="oldValue">Old value of <see cref="ShowScrollHeadProperty"/></param>
        /// <param name="newValue">New value of <see cref="ShowScrollHeadProperty"/></param>
        private static void OnShowScrollHeadPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfPdfViewer pdfViewer)
            {
                // Passes the new flag to the scroll head. OnDocumentLoaded passes it again after
                // each load.
                pdfViewer.ScrollHeadView?.CanShow((bool)newValue);
            }
        }

        /// <summary>
        /// Triggers when <see cref="EnableDocumentLinkNavigationProperty"/> property changes.
        /// </summary>
        /// <param name="bindable">Instance of the property store owner.</param>
        /// <param name="oldValue">Old value of <see cref="EnableDocumentLinkNavigationProperty"/>.</param>
        /// <param name="newValue">New value of <see cref="EnableDocumentLinkNavigationProperty"/>.</param>
        private static void OnEnableDocumentLinkAnnotationPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Does nothing before the loader exists. CheckAnnotationsLoaderReady copies the
            // current value when it creates the loader, so the setting is not lost.
            if (bindable is SfPdfViewer pdfViewer && pdfViewer.annotationsLoader != null)
            {
                pdfViewer.annotationsLoader.EnableDocumentLinkNavigation = (bool)newValue;
            }
        }

        /// <summary>
        /// Triggers when <see cref="EnableHyperlinkNavigationProperty"/> property changes.
        /// </summary>
        /// <param name="bindable">Instance of the property store owner.</param>
        /// <param name="oldValue">Old value of <see cref="EnableHyperlinkNavigationProperty"/>.</param>
        /// <param name="newValue">New value of <see cref="EnableHyperlinkNavigationProperty"/>.</param>
        private static void OnEnableHyperlinkNavigationPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Same pattern for hyperlink navigation: ignored until the loader exists, then copied
            // on creation.
            if (bindable is SfPdfViewer pdfViewer && pdfViewer.annotationsLoader != null)
            {
                pdfViewer.annotationsLoader.EnableHyperlinkNavigation = (bool)newValue;
            }
        }

        /// <summary>
        /// Triggers when <see cref="EnableTextSelectionProperty"/> property changes.
        /// </summary>
        /// <param name="bindable">Instance of the property store owner.</param>
        /// <param name="oldValue">Old value of <see cref="EnableTextSelectionProperty"/>.</param>
        /// <param name="newValue">New value of <see cref="EnableTextSelectionProperty"/>.</param>
        private static void OnEnableTextSelectionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Before the text info manager exists, the value only stays on the property, and
            // CheckReadyToLoad copies it on creation. SetTextInfoManager then re-applies the
            // manager to the document view.
            if (bindable is SfPdfViewer pdfViewer && pdfViewer.m_textInfoManager != null)
            {
                pdfViewer.m_textInfoManager.EnableTextSelection = (bool)newValue;
                pdfViewer.SetTextInfoManager();
            }
        }

        /// <summary>
        /// Triggers when zoom percentage property value is changed.
        /// </summary>
        /// <param name="bindable">Instance of the <see cref="SfPdfViewer"/>control.</param>
        /// <param name="oldValue">Old value of <see cref="ZoomFactorProperty"/>.</param>
        /// <param name="newValue">New value of <see cref="ZoomFactorProperty"/>.</param>
        private static void OnZoomChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfPdfViewer pdfViewer)
            {
                // Zoom changes flow both ways: a pinch changes the scroll view, whose ZoomFactor
                // change sets this property through OnScrollViewPropertyChanged. The equality
                // check stops that echo from zooming the scroll view a second time. Without a
                // scroll view, ZoomTo is called directly and only queues the value before a load.
                double zoomFactor = (double)newValue;
                if (pdfViewer.ScrollView != null)
                {
                    if (pdfViewer.ScrollView.ZoomFactor != zoomFactor)
                        pdfViewer.ZoomTo(zoomFactor);
                }
                else
                    pdfViewer.ZoomTo(zoomFactor);

                // AnnotationConstants.ZoomFactor is static, so every viewer instance shares it.
                // Annotations are then refreshed for the new scale.
                AnnotationConstants.ZoomFactor = zoomFactor;
                pdfViewer?.annotationsLoader?.RefreshAnnotations();
            }
        }

        private void OnScrollViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The case labels must match the scroll view's property names. An unmatched name is
            // ignored.
            switch (e.PropertyName)
            {
                // A new viewport height, for example after a rotation, is sent to the viewport
                // manager with the current offsets so it recomputes the visible pages. This is
                // skipped before a document is loaded.
                case "ViewportHeight":
                    if (!m_isDocumentLoaded)
                        return;
                    m_viewportManager?.UpdateScrollData(ScrollView!.ScrollX, ScrollView!.ScrollY, ScrollView.ViewportWidth, ScrollView.ViewportHeight, false, false);
                    ScrollHeadView?.TranslateYTo(ScrollView.ScrollYProportion);
                    break;

                // Keeps the scroll head at the same proportion of its track as the scroll
                // position.
                case "ScrollYProportion":
                    ScrollHeadView?.TranslateYTo(ScrollView!.ScrollYProportion);
                    break;

                // The first width report marks the control as loaded. It then starts any source
                // that was set or stored earlier, using the stored password and flatten options.
                case "ViewportWidth":
                    if (!m_isControlLoaded)
                    {
                        m_isControlLoaded = true;
                        if (this.DocumentSource != null)
                            this.LoadDocument(this.DocumentSource, this.m_password, flattenOptions);
                    }
                    break;

                // Copies a pinch zoom back into ZoomFactor. OnZoomChanged then sees equal values
                // and does not zoom again.
                case "ZoomFactor":
                    ZoomFactor = ScrollView!.ZoomFactor;
                    break;
            }
        }

        private void OnViewportPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Each page change updates PageNumber and re-evaluates CanExecute on the four page
            // navigation commands.
            if (e.PropertyName == "CurrentPageNumber")
            {
                PageNumber = m_viewportManager.CurrentPageNumber;
                RefreshPageCommandCanExecutes();
            }
        }

        private void OnDocumentPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Mirrors the document manager's page count into the public PageCount. The next-page
            // and last-page predicates compare against it.
            if (e.PropertyName == "PageCount")
            {
                PageCount = m_documentManager.PageCount;
            }
        }

        private void AnnotationsLoader_FormFieldTapped(object? sender, FormFieldEventArgs e)
        {
            // The checks are independent. List box and combo box fields open a list dialog, a
            // button with a destination scrolls to its location, and a signature field without a
            // signature opens the signature pad. A signed signature field opens nothing.
            if (e.FormField is ListBoxFormField listBoxField)
            {
                this.ShowListBoxDialog(listBoxField);
            }
            else if (e.FormField is ComboBoxFormField comboBoxField)
            {
                this.ShowComboBoxlistDialog(comboBoxField);
            }

            if (e.FormField is ButtonFormField buttonFormField && buttonFormField.Destination != null)
            {
                int index = buttonFormField.Destination.PageIndex; // Page index
                // The destination location is in page units; ScrollToLocation scales it by the
                // page size multiplier and the zoom.
                PointF location = new PointF(buttonFormField.Destination.Location.X, buttonFormField.Destination.Location.Y);
                this.ScrollToLocation(index, location);
            }

            if (e.FormField is SignatureFormField signature && signature.Signature == null)
            {
                this.ShowSignatureDialog(signature);
            }
        }

        private async void AnnotationsLoader_LinkTapped(object? sender, LinkTappedEventArgs e)
        {
            // Link taps are ignored while the sticky-note dialog is attached to the viewer,
            // detected by a non-null Parent, so a tap behind it does not navigate.
            bool isStickyNoteDialogVisible = this.stickyNoteDialog != null && this.stickyNoteDialog.Parent != null;
            if (e.LinkView != null && !isStickyNoteDialogVisible)
            {
                LinkView linkView = e.LinkView;
                // An empty Uri marks an in-document link, which is followed only when
                // EnableDocumentLinkNavigation is true. When that flag is false the else branch
                // runs, but it requires a non-empty Uri, so nothing happens.
                if (string.IsNullOrEmpty(linkView.Uri) && this.EnableDocumentLinkNavigation)
                {
                    if (linkView.Destination != null && this.m_documentManager != null && this.m_documentManager.PagesBoundsInfo != null)
                    {
                        // Briefly tints the link. The 50 ms await lets the tint show before the
                        // scroll and the reset.
                        linkView.BackgroundColor = Color.FromArgb("#D0BCFF");
                        await Task.Delay(50);
                        // The destination is in PDF page units, so it is scaled by zoom times the
                        // page size multiplier. Page bounds are unzoomed client units and are
                        // scaled by zoom only. For example, zoom 2, multiplier 1.5, destination
                        // (100,200), page top 1000 and left 20 give x2 300, y2 600 and a scroll to
                        // (340,2600).
                        double zoomFactor = this.ZoomFactor * this.m_documentManager.PageSizeMultiplier;
                        Rect bounds = Rect.Zero;
                        // When the destination page has no bounds entry, the bounds stay zero and
                        // the scroll is measured from the document origin.
                        if (this.m_documentManager.PagesBoundsInfo.ContainsKey(linkView.DestinationPageNumber - 1))
                        {
                            bounds = this.m_documentManager.PagesBoundsInfo[linkView.DestinationPageNumber - 1];
                        }
                        double top = bounds.Top * this.ZoomFactor;
                        double left = bounds.Left * this.ZoomFactor;
                        double x2 = linkView.Destination.Value.X * zoomFactor;
                        double y2 = linkView.Destination.Value.Y * zoomFactor;
                        // Negative destination coordinates are clamped to 0, so the scroll target
                        // is never left of or above the page's top-left corner.
                        x2 = x2 < 0 ? 0 : x2;
                        y2 = y2 < 0 ? 0 : y2;
                        this.ScrollToOffset(x2 + left, y2 + top);
                        linkView.BackgroundColor = Colors.Transparent;
                    }
                }
                else
                {
                    if (this.EnableHyperlinkNavigation && !string.IsNullOrEmpty(linkView.Uri))
                    {
                        // Subscribers see the Uri first. Setting Handled stops the built-in
                        // confirmation dialog, which otherwise shows the Uri taken from the event
                        // arguments.
                        HyperlinkClickedEventArgs eventArgs = new HyperlinkClickedEventArgs(linkView.Uri);
                        this.HyperlinkClicked?.Invoke(this, eventArgs);
                        if (!eventArgs.Handled)
                        {
                            ShowHyperlinkDialog(SfPdfViewerResources.GetLocalizedString("OpenWebPage"), eventArgs.Uri);
                        }
                    }
                }
            }
        }

        private void OnScrollViewLoaded(object? sender, EventArgs e)
        {
            // Density is read through the dispatcher, and the handler then removes itself, so this
            // runs only once per control.
            DispatcherUtils.Dispatch(this, () => m_density = DeviceDisplay.MainDisplayInfo.Density);
            ScrollView!.Loaded -= OnScrollViewLoaded!;
        }

        private void OnZoomChangingCompleted(object? sender, EventArgs e)
        {
            // Refreshes the page views once a zoom change has completed, so they match the final
            // zoom.
            DocumentView?.RefreshPages();
        }

        private void OnDocumentLoadingFailed(object? sender, DocumentLoadFailedEventArgs? e)
        {
            // Any failure first unloads whatever was loaded and hides the busy indicator.
            Unload();

            LoadingIndicator?.CanShowBusy(false);
            // Failures are told apart by message text, so these strings must match what the
            // document manager produces. A wrong password while the password dialog is open keeps
            // the dialog showing its invalid-password state, and the stored request arguments stay
            // for the next attempt.
            if (e != null && e.Message == "Can't open an encrypted document. The password is invalid." && passwordDialog != null && passwordDialog.IsOpen)
            {
                passwordDialog.NotifyInvalidPassword();
            }
            else
            {
                // Every other failure ends the attempt: the stored password arguments and backup
                // load inputs are cleared.
                this.UnloadPasswordEventArgs();
                ClearBackupLoadInputs();

                // A cancellation goes straight to DocumentLoadFailed without an error dialog.
                // Other failures go through InvokeDocumentLoadFailed, which can show one.
                if (e != null && e.Message == "Document loading has been cancelled")
                    this.NotifyDocumentLoadingFailed(null, e.Message);
                else
                    this.InvokeDocumentLoadFailed(e);
            }
        }

        private void OnPasswordVerified(object? sender, EventArgs e)
        {
            // The reset and close are marshalled through the dispatcher, because the verification
            // event comes from the document manager during loading.
            DispatcherUtils.Dispatch(this, () =>
            {
                passwordDialog?.Reset();
                this.ClosePasswordDialog();
            });
        }

        private void PasswordDialog_CloseRequested(object? sender, EventArgs e)
        {
            // Closing the dialog counts as cancelling the load and is reported as a failure with
            // the cancellation message.
            this.ClosePasswordDialog();
            this.NotifyDocumentLoadingFailed(null, "Document loading has been cancelled");
        }

        private void PasswordDialog_OnSubmitted(object? sender, EventArgs e)
        {
            // Reloads the source kept in the password request arguments with the typed password. A
            // wrong password comes back through OnDocumentLoadingFailed.
            if (m_passwordRequestedEventArgs != null && passwordDialog != null)
                LoadDocument(m_passwordRequestedEventArgs.DocumentSource, passwordDialog.Password, this.flattenOptions);
        }

        internal void OnDocumentLoaded(DocumentLoadedEventArgs? e)
        {
            // Runs inside the dispatched block of OnDocumentLoadingCompleted, after
            // ExecutePreloadRequests. The finished password attempt's arguments are released
            // first.
            this.UnloadPasswordEventArgs();
            if (m_viewportManager != null && ScrollView != null)
            {
                // With no queued page or scroll request, the new document starts at the top left.
                // Otherwise the queued requests have already run, and they are cleared here so a
                // later load does not repeat them.
                if (!m_goToPageRequest.HasValue && !m_scrollToRequest.HasValue)
                {
                    // Note: need to reset scroll pos upon loading a new document
                    m_viewportManager.UpdateScrollData(0, 0, ScrollView.ViewportWidth, ScrollView.ViewportHeight, false, false);
                }
                else
                {
                    m_goToPageRequest = null;
                    m_scrollToRequest = null;
                }
            }

            // The scroll head is shown according to ShowScrollHead, and the busy indicator hidden,
            // for every load.
            ScrollHeadView?.CanShow(this.ShowScrollHead);
            LoadingIndicator?.CanShowBusy(false);
            // If the load's token was cancelled after parsing finished, the document is unloaded
            // and a cancellation failure is raised instead of DocumentLoaded.
            if (m_cancellationTokenSource == null || !m_cancellationTokenSource.IsCancellationRequested)
            {
                DocumentLoaded?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                Unload();
                this.NotifyDocumentLoadingFailed(null, "Document loading has been cancelled");
            }

            // Subscribes every text-field widget to its keyboard event, so a focused field can be
            // scrolled above the on-screen keyboard.
            foreach (FormField formField in FormFields)
            {
                if (formField is TextFormField textFormField)
                {
                    foreach (var formItem in textFormField.FormWidgets)
                        formItem.AndroidKeyboardAppeared += TextFormItem_AndroidKeyboardAppeared;
                }
            }
        }

        private void OnPasswordRequested(object? sender, PasswordRequestedEventArgs? e)
        {
            // The partly loaded document is unloaded before the event so a retry starts clean.
            // Subscribers may set Handled and supply Password. Handled with a password reloads at
            // once, handled without one does nothing more, and unhandled shows the built-in dialog
            // on the UI thread. The arguments are kept for PasswordDialog_OnSubmitted.
            Unload();
            LoadingIndicator?.CanShowBusy(false);
            PasswordRequested?.Invoke(this, e);
            m_passwordRequestedEventArgs = e;
            if (e != null)
            {
                if (!e.Handled)
                {
                    DispatcherUtils.Dispatch(this, ShowPasswordDialog);
                }
                else if (!string.IsNullOrEmpty(e.Password))
                {
                    LoadDocument(e.DocumentSource, e.Password, this.flattenOptions);
                }
            }
        }

        private void OnDocumentLoadingCompleted(object? sender, DocumentLoadedEventArgs? e)
        {
            // Null arguments end the handler with nothing changed.
            if (e == null)
                return;

            if (m_viewportManager != null && m_documentManager != null)
            {
                // Page count and page bounds go to the viewport manager at once. Bounds it already
                // holds are kept.
                m_viewportManager.PageCount = e.TotalPagesParsed;
                if (m_viewportManager.PagesBoundsInfo == null)
                    m_viewportManager.PagesBoundsInfo = m_documentManager.PagesBoundsInfo;

                // View work runs on the UI thread, and the order matters. Sizing the document and
                // scroll content first lets UpdateExtentDimensions read the new extent.
                // m_isDocumentLoaded must be true before ExecutePreloadRequests, or ZoomTo,
                // GoToPage and ScrollToOffset would only queue their requests again.
                DispatcherUtils.Dispatch(this, () =>
                {
                    DocumentView?.SizeTo(e!.DocumentWidth, e!.DocumentHeight);
                    ScrollView?.UpdateContentSize(e.DocumentWidth, e.DocumentHeight);
                    UpdateExtentDimensions();
                    m_isDocumentLoaded = true;
                    ExecutePreloadRequests();
                    OnDocumentLoaded(e);
                    // An outline view kept from a previous document is refilled with the new
                    // bookmarks.
                    if (m_documentManager.LoadedDocument != null && this.OutlineView != null)
                    {
                        this.OutlineView.PopulateInitialBookmarks(m_documentManager.LoadedDocument.Bookmarks);
                    }

                    // Clears the stored password, token source and async flag now that the load
                    // has finished.
                    ClearBackupLoadInputs();
                });
            }
        }

        private void UpdateExtentDimensions()
        {
            // The extent is floored to whole units. Without a scroll view or an extent size, the
            // previous values stay.
            if (this.ScrollView != null && this.ScrollView.ExtentSize != null)
            {
                ExtentWidth = Math.Floor(ScrollView.ExtentSize.Value.Width);
                ExtentHeight = Math.Floor(ScrollView.ExtentSize.Value.Height);
            }
        }

        private void InvokeDocumentLoadFailed(DocumentLoadFailedEventArgs e)
        {
            // Subscribers run first. An unhandled failure shows an error dialog on the UI thread.
            DocumentLoadFailed?.Invoke(this, e);
            if (e != null && !e.Handled)
            {
                DispatcherUtils.Dispatch(this, () =>
                {
                    // This one parser message is replaced by a localized generic load-failure
                    // text. Any other message is shown as it is.
                    if (e.Message == "Invalid cross reference table.")
                        ShowMessageDialog(SfPdfViewerResources.GetLocalizedString("Error"), SfPdfViewerResources.GetLocalizedString("DocumentLoadFailed"));
                    else
                        ShowMessageDialog(SfPdfViewerResources.GetLocalizedString("Error"), e.Message);
                });
            }
        }

        internal void PopulateDocumentOutline(PdfBookmarkBase bookmarkBase)
        {
            // Creates a new collection on every call and fills it with one element per top-level
            // bookmark, in bookmark order.
            this.documentOutline = new ObservableCollection<OutlineElement>();
            for (int i = 0; i < bookmarkBase.Count; i++)
            {
                PdfBookmark bookmark = bookmarkBase[i];
                OutlineElement element = new OutlineElement(bookmark);
                this.documentOutline?.Add(element);
            }
        }

        private void OnDialogVisibilityChange(bool isOpening)
        {
            // DialogBase.IsAnyDialogOpen is static, so one flag covers every dialog. An opening
            // dialog also hides the document view from the accessibility tree, and both opening
            // and closing unfocus form fields.
            DialogBase.IsAnyDialogOpen = isOpening;
            if (DocumentView != null)
                AutomationProperties.SetIsInAccessibleTree(DocumentView, !isOpening);
            UnfocusFormFields();
        }

        private void ShowDialog(DialogBase dialog)
        {
            // The IsOpen check keeps a reused dialog from being added to Children twice.
            if (dialog != null && !dialog.IsOpen)
            {
                this.OnDialogVisibilityChange(true);
                Children.Add(dialog);
            }
        }

        private void ShowDialog(ComboBoxFormFieldListDialog dialog)
        {
            // The field-list and signature overloads skip the IsOpen check, since every call
            // creates a new dialog instance.
            if (dialog != null)
            {
                this.OnDialogVisibilityChange(true);
                Children.Add(dialog);
            }
        }

        private void ShowDialog(ListBoxFormFieldListDialog dialog)
        {
            if (dialog != null)
            {
                this.OnDialogVisibilityChange(true);
                Children.Add(dialog);
            }
        }

        private void ShowDialog(SignaturePadDialog dialog)
        {
            if (dialog != null)
            {
                this.OnDialogVisibilityChange(true);
                Children.Add(dialog);
            }
        }

        private void ShowDialog(StickyNoteDialog dialog)
        {
            if (dialog != null && !dialog.IsOpen)
            {
                this.OnDialogVisibilityChange(true);
                Children.Add(dialog);
            }
        }

        private void CloseDialog(DialogBase dialog)
        {
            // Removal is dispatched to the UI thread and happens only for an open dialog, so
            // closing a dialog that was never shown does nothing.
            DispatcherUtils.Dispatch(this, () =>
            {
                if (dialog != null && dialog.IsOpen)
                {
                    this.Children.Remove(dialog);
                    this.OnDialogVisibilityChange(false);
                }
            });
        }

        private void CloseDialog(ComboBoxFormFieldListDialog dialog)
        {
            // The field-dialog overloads remove the dialog whenever it exists, whether open or
            // not.
            DispatcherUtils.Dispatch(this, () =>
            {
                if (dialog != null)
                {
                    this.Children.Remove(dialog);
                    this.OnDialogVisibilityChange(false);
                }
            });
        }

        private void CloseDialog(ListBoxFormFieldListDialog dialog)
        {
            DispatcherUtils.Dispatch(this, () =>
            {
                if (dialog != null)
                {
                    this.Children.Remove(dialog);
                    this.OnDialogVisibilityChange(false);
                }
            });
        }

        private void CloseDialog(SignaturePadDialog dialog)
        {
            DispatcherUtils.Dispatch(this, () =>
            {
                if (dialog != null)
                {
                    this.Children.Remove(dialog);
                    this.OnDialogVisibilityChange(false);
                }
            });
        }

        private void CloseDialog(StickyNoteDialog dialog)
        {
            DispatcherUtils.Dispatch(this, () =>
            {
                if (dialog != null && dialog.IsOpen)
                {
                    this.Children.Remove(dialog);
                    this.OnDialogVisibilityChange(false);
                }
            });
        }

        private void CreateMessageDialog()
        {
            // The message dialog is created once, and its close request routes back through
            // CloseDialog.
            messageDialog = new MessageDialog();
            messageDialog.CloseRequested += MessageDialog_CloseRequested;
        }

        private void CreateListBoxDialog(ListBoxFormField listBoxField)
        {
            // Each tap builds a new list dialog for that field, passing the viewer's current
            // Height.
            listBoxFormFieldListDialog = new ListBoxFormFieldListDialog(listBoxField, this.Height);
            listBoxFormFieldListDialog.CloseRequested += this.ListBoxItemMobile_CloseRequested;
        }

        private void CreateComboBoxListDialog(ComboBoxFormField comboBoxField)
        {
            comboBoxFormFieldListDialog = new ComboBoxFormFieldListDialog(comboBoxField, this.Height);
            comboBoxFormFieldListDialog.CloseRequested += this.ComboBoxItemMobile_CloseRequested;
        }

        private void CreateSignatureDialog(SignatureFormField signatureFormField)
        {
            // The signature pad is bound to the tapped field through SetSignatureField before it
            // is shown.
            signatureFieldDialog = new SignaturePadDialog();
            signatureFieldDialog.SetSignatureField(signatureFormField);
            signatureFieldDialog.CloseRequested += this.SignatureDialog_CloseRequested;
        }

        /// <summary>
        /// These close handlers route through the dispatched CloseDialog overloads for their dialog
        /// field.
        /// </summary>
        private void SignatureDialog_CloseRequested(object? sender, EventArgs e) => this.CloseDialog(signatureFieldDialog);

        private void ComboBoxItemMobile_CloseRequested(object? sender, EventArgs e) => this.CloseDialog(comboBoxFormFieldListDialog);

        private void MessageDialog_CloseRequested(object? sender, EventArgs e) => this.CloseDialog(messageDialog);

        private void ListBoxItemMobile_CloseRequested(object? sender, EventArgs e) => this.CloseDialog(listBoxFormFieldListDialog);

        private SfInteractiveScrollViewExt CreateScrollView()
        {
            // The scroll view starts with the current zoom limits. Later changes are mirrored by
            // OnMinZoomChanged and OnMaxZoomChanged.
            var scrollView = new SfInteractiveScrollViewExt
            {
                MinZoomFactor = MinZoomFactor,
                MaxZoomFactor = MaxZoomFactor
            };

            // The offset properties are declared with OneWay as their default mode. With
            // BindingMode.Default here, VerticalOffset and HorizontalOffset follow ScrollY and
            // ScrollX of the scroll view, which is the binding source.
            var offsetYBinding = new Binding(nameof(SfInteractiveScrollViewExt.ScrollY), BindingMode.Default, null, null, null, scrollView);
            SetBinding(VerticalOffsetProperty, offsetYBinding);
            var offsetXBinding = new Binding(nameof(SfInteractiveScrollViewExt.ScrollX), BindingMode.Default, null, null, null, scrollView);
            SetBinding(HorizontalOffsetProperty, offsetXBinding);
            // Binds the scroll view's background to the viewer's BackgroundColor, so the two
            // always match.
            var backgroundBinding = new Binding(nameof(SfPdfViewer.BackgroundColor), BindingMode.Default, null, null, null, this);
            scrollView.SetBinding(BackgroundColorProperty, backgroundBinding);
            // Places the scroll view at the origin with auto-sized bounds.
            AbsoluteLayout.SetLayoutBounds(scrollView, new Rect(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            return scrollView;
        }

        internal void OnAnnotationModeChanged(AnnotationMode annotationMode)
        {
            // Entering FreeText mode creates and shows a new hint toast each time.
            if (annotationMode == Maui.PdfViewer.AnnotationMode.FreeText)
            {
                this.CreateFreeTextToast();
                this.ShowToast();
            }

            // A mode change ends any form-field edit and closes an open combo box list.
            CloseComboBoxListView();
            UnfocusFormFields();

            // Entering InkEraser adds a hidden, input-transparent eraser pointer that OnTouch
            // moves. Text selection is turned off so drags erase rather than select.
            if (annotationMode == Maui.PdfViewer.AnnotationMode.InkEraser)
            {
                eraserPointer = new InkEraserView(this.AnnotationSettings.InkEraser.Thickness);
                eraserPointer.InputTransparent = true;
                eraserPointer.IsVisible = false;
                this.Children.Add(eraserPointer);
                EnableTextSelection = false;
            }
            else if (annotationMode != Maui.PdfViewer.AnnotationMode.InkEraser && annotationsLoader != null && annotationsLoader.AnnotationMode == Maui.PdfViewer.AnnotationMode.InkEraser)
            {
                // Leaving InkEraser is detected through the loader's mode, which still holds the
                // previous mode because the loader update below is dispatched. The pointer is
                // removed and text selection is restored.
                this.Children.Remove(eraserPointer);
                eraserPointer = null;
                EnableTextSelection = true;
            }

            // Any selected annotation is deselected before the mode changes.
            this.DeselectAnnotation(this.SelectedAnnotation!);

            if (annotationsLoader != null)
            {
                // The loader receives the new mode on the UI thread. Zoom is turned off in every
                // mode except None, the text markup modes, InkEraser and FreeText, and turned back
                // on in those.
                DispatcherUtils.Dispatch(this, () =>
                {
                    annotationsLoader.AnnotationMode = annotationMode;
                    if (annotationsLoader.AnnotationMode != Maui.PdfViewer.AnnotationMode.None &&
                        annotationsLoader.IsTextMarkupAnnotationMode != true &&
                        annotationsLoader.AnnotationMode != Maui.PdfViewer.AnnotationMode.InkEraser &&
                        annotationsLoader.AnnotationMode != Maui.PdfViewer.AnnotationMode.FreeText)
                    {
                        if (this.ScrollView != null)
                            this.ScrollView.AllowZoom = false;
                    }
                    else
                    {
                        if (this.ScrollView != null)
                            this.ScrollView.AllowZoom = true;
                    }
                });
            };
        }

        internal void SetTextInfoManager()
        {
            // Re-applies the text info manager to the document view after its EnableTextSelection
            // flag changes.
            if (DocumentView != null)
                DocumentView?.SetTextInfoManager();
        }

        internal void RefreshPageCommandCanExecutes()
        {
            // The refresh is marshalled through the dispatcher, since page changes arrive as
            // viewport manager events.
            DispatcherUtils.Dispatch(this, () =>
            {
                RefreshCommand(GoToPreviousPageCommand);
                RefreshCommand(GoToNextPageCommand);
                RefreshCommand(GoToFirstPageCommand);
                RefreshCommand(GoToLastPageCommand);
            });
        }

        private void RefreshCommand(ICommand? inputCommand)
        {
            // Only MAUI Command instances expose ChangeCanExecute. Any other ICommand is left
            // alone.
            if (inputCommand is Command refreshCommand)
            {
                refreshCommand.ChangeCanExecute();
            }
        }

        private void CreatePasswordDialog()
        {
            // PasswordVerified is subscribed only if the document manager exists when the dialog
            // is first created. The dialog is created from OnPasswordRequested, which that manager
            // raises.
            passwordDialog = new PasswordDialog();
            passwordDialog.PasswordSubmitted += this.PasswordDialog_OnSubmitted;
            passwordDialog.CloseRequested += this.PasswordDialog_CloseRequested;
            if (m_documentManager != null)
                m_documentManager.PasswordVerified += this.OnPasswordVerified;
        }

        private void CreateStickyNoteDialog()
        {
            stickyNoteDialog = new StickyNoteDialog();
            stickyNoteDialog.StickNoteTextSubmitted += this.StickyNoteDialog_StickNoteTextSubmitted;
            stickyNoteDialog.CloseRequested += this.StickyNoteDialog_CloseRequested;
        }

        private void CreateFreeTextDialog(FreeTextAnnotation freeText)
        {
            this.freeTextDialog = new FreeTextDialog(freeText);
            this.freeTextDialog.CancelClicked += this.FreeTextDialog_CancelClicked;
            this.freeTextDialog.OkClicked += this.FreeTextDialog_OkClicked;
        }

        private void FreeTextDialog_OkClicked(object? sender, string e)
        {
            // The text is written only while a free-text annotation and a document view exist. The
            // dialog is closed either way.
            if (this.freeText != null && this.DocumentView != null)
            {
                this.freeText.Text = e;
            }

            CloseDialog(this.freeTextDialog!);
        }

        private void FreeTextDialog_CancelClicked(object? sender, EventArgs e)
        {
            CloseDialog(this.freeTextDialog!);
        }

        private void StickyNoteDialog_StickNoteTextSubmitted(object? sender, EventArgs e)
        {
            // The sticky-note dialog is reset and closed after its text is submitted.
            stickyNoteDialog?.Reset();
            this.CloseDialog(stickyNoteDialog);
        }

        private void StickyNoteDialog_CloseRequested(object? sender, EventArgs e)
        {
            this.CloseDialog(stickyNoteDialog);
        }

        private void CreateHyperlinkDialog()
        {
            hyperlinkDialog = new HyperlinkDialog();
            hyperlinkDialog.CloseRequested += this.HyperlinkDialog_CloseRequested;
        }

        private void HyperlinkDialog_CloseRequested(object? sender, EventArgs e)
        {
            this.CloseDialog(hyperlinkDialog);
        }

        private void ShowMessageDialog(string title, string description)
        {
            // One message dialog is reused, with its title and text replaced on each call.
            if (messageDialog == null)
                this.CreateMessageDialog();
            messageDialog?.SetContent(title, description);
            this.ShowDialog(messageDialog!);
        }

        private void ShowStickyNoteDialog(Annotation annotation)
        {
            // Locked sticky notes do not open the editor.
            if (annotation is StickyNoteAnnotation note && !note.IsLocked)
            {
                if (stickyNoteDialog == null)
                    this.CreateStickyNoteDialog();
                stickyNoteDialog?.SetAnnotationAndStickyText(note);
                this.ShowDialog(stickyNoteDialog!);
            }
        }

        private void ShowFreeTextDialog(Annotation annotation)
        {
            if (annotation is FreeTextAnnotation note && !note.IsLocked)
            {
                // The annotation is recorded so OK writes the text to it. The dialog is created
                // once around the first annotation, and afterwards only its editor text is
                // replaced.
                this.freeText = note;

                if (this.freeTextDialog == null)
                {
                    this.CreateFreeTextDialog(this.freeText);
                }

                if (this.freeTextDialog != null && this.freeTextDialog.FreeTextEditor != null)
                {
                    this.freeTextDialog.FreeTextEditor.Text = note.Text;
                    this.ShowDialog(this.freeTextDialog);
                }
            }
        }

        internal void ShowListBoxDialog(ListBoxFormField listBoxField)
        {
            // Each call builds a new list dialog for the field and shows it.
            this.CreateListBoxDialog(listBoxField);
            this.ShowDialog(listBoxFormFieldListDialog!);
        }

        internal void ShowComboBoxlistDialog(ComboBoxFormField comboBoxField)
        {
            this.CreateComboBoxListDialog(comboBoxField);
            this.ShowDialog(comboBoxFormFieldListDialog!);
        }

        internal void ShowSignatureDialog(SignatureFormField signatureFormField)
        {
            this.CreateSignatureDialog(signatureFormField);
            this.ShowDialog(signatureFieldDialog!);
        }

        private void ShowPasswordDialog()
        {
            if (passwordDialog == null)
                this.CreatePasswordDialog();
            this.ShowDialog(passwordDialog!);
        }

        private void ShowHyperlinkDialog(string title, string uri)
        {
            // The prompt shows the Uri on its own line followed by a question mark. The Uri is
            // also stored on the dialog separately.
            string hyperlink = "\n" + uri + "?";
            if (hyperlinkDialog == null)
                this.CreateHyperlinkDialog();

            if (hyperlinkDialog != null)
            {
                hyperlinkDialog.Uri = uri;
            }

            hyperlinkDialog?.SetContent(title, hyperlink);
            this.ShowDialog(hyperlinkDialog!);
        }

        private void ClosePasswordDialog()
        {
            // Also releases the stored password request arguments, ending that password attempt.
            this.CloseDialog(passwordDialog);
            this.UnloadPasswordEventArgs();
        }

        private void AddLoadingIndicator()
        {
            // Hidden until a load, when CanShowBusy toggles it.
            LoadingIndicator = new BusyIndicator();
            LoadingIndicator.IsVisible = false;
            Children.Add(LoadingIndicator);
        }

        private void AddScrollView()
        {
            // Loaded fires once to read the density. Tapped is hooked only if the scroll view
            // already has presented content at this point.
            ScrollView = CreateScrollView();
            ScrollView.Loaded += OnScrollViewLoaded!;
            if (ScrollView.PresentedContent != null)
            {
                this.ScrollView.PresentedContent.Tapped += this.OnScrollViewTapped;
            }

            ScrollView.ZoomChangingCompleted += OnZoomChangingCompleted;
            ScrollView.PropertyChanged += OnScrollViewPropertyChanged!;
            Children.Add(ScrollView);
        }

        private void OnScrollViewTapped(object? sender, TapEventArgs e)
        {
            // Position is the tap minus the current scroll offsets, so it is relative to the
            // visible area. For example, a tap at (500,1300) with offsets (0,1000) gives
            // (500,300).
            GestureEventArgs gestureEventArgs = new GestureEventArgs();

            if (HorizontalOffset.HasValue && VerticalOffset.HasValue)
            {
                Point point = new Point(e.TapPoint.X - HorizontalOffset.Value, e.TapPoint.Y - VerticalOffset.Value);
                gestureEventArgs.Position = point;
            }

            // On a page, PagePosition is the client page point divided by the page size
            // multiplier, which gives PDF page units, and PageNumber is one-based. Off a page,
            // both keep their defaults.
            int pageIndex = this.GetPageIndexFromScrollPoint(e.TapPoint, out Point clientPagePoint);
            if (pageIndex != -1 && m_documentManager != null)
            {
                Syncfusion.Drawing.PointF point = new Syncfusion.Drawing.PointF((float)(clientPagePoint.X / m_documentManager.PageSizeMultiplier), (float)(clientPagePoint.Y / m_documentManager.PageSizeMultiplier));
                gestureEventArgs.PagePosition = point;
                gestureEventArgs.PageNumber = pageIndex + 1;
            }

            this.Tapped?.Invoke(this, gestureEventArgs);

            // In FreeText mode, every tap creates a free-text annotation of 100 by 28 page units
            // at the tap's page position once Tapped is raised. It opens the annotation's dialog
            // and adds it, which records an undo step and raises AnnotationAdded.
            if (this.AnnotationMode == Maui.PdfViewer.AnnotationMode.FreeText)
            {
                FreeTextAnnotation annotation = new FreeTextAnnotation(string.Empty, gestureEventArgs.PageNumber, new RectF((float)gestureEventArgs.PagePosition.X, (float)gestureEventArgs.PagePosition.Y, 100, 28));
                ShowFreeTextDialog(annotation);
                freeText = annotation;
                annotation.IsNewlyAdded = true;
                this.AddAnnotation(annotation);
            }
        }

        private int GetPageIndexFromScrollPoint(Point scrollPoint, out Point clientPagePoint)
        {
            // Returns -1, with the out point at (-1,-1), when no visible page contains the point.
            clientPagePoint = new Point(-1, -1);
            if (m_viewportManager != null)
            {
                if (m_viewportManager.PagesBoundsInfo != null && m_viewportManager.CurrentViewportInfo != null && m_viewportManager.CurrentViewportInfo.Count > 0)
                {
                    if (m_viewportManager.StartingPageNumber > 0)
                    {
                        Point point = scrollPoint;
                        int idxFirstPage = m_viewportManager.StartingPageNumber - 1;
                        // Only pages in the current viewport are tested, starting at
                        // StartingPageNumber and covering CurrentViewportInfo.Count pages.
                        for (int i = idxFirstPage; i < idxFirstPage + m_viewportManager.CurrentViewportInfo.Count; i++)
                        {
                            Rect rect = m_viewportManager.PagesBoundsInfo[i];

                            Size? contentSize = ScrollView?.ContentSize;
                            if (contentSize.HasValue)
                            {
                                // Page bounds are scaled by the zoom and centred horizontally in
                                // the content width, replacing the stored X. For example, bounds y
                                // 1000, width 600, height 800, zoom 2 and content width 1400 give
                                // the rect (100,2000,1200,1600).
                                rect.Width *= ZoomFactor;
                                rect.Height *= ZoomFactor;
                                rect.X = (contentSize.Value.Width - rect.Width) / 2;
                                rect.Y *= ZoomFactor;

                                if (rect.Contains(point))
                                {
                                    // The hit point is returned in unzoomed client page units. A
                                    // tap at (400,2300) in that rect gives (150,150), together
                                    // with the page's zero-based index.
                                    clientPagePoint.Y = (scrollPoint.Y - rect.Y) / ZoomFactor;
                                    clientPagePoint.X = (scrollPoint.X - rect.X) / ZoomFactor;
                                    return i;
                                }
                            }
                        }
                    }
                }
            }

            return -1;
        }

        private void InitializeCommands()
        {
            // The page-command predicates need a loaded document and a page to move to, and
            // RefreshPageCommandCanExecutes re-evaluates them. Undo and Redo read the change
            // tracker and are refreshed by ChangeTracker_PropertyChanged.
            // RemoveAllAnnotationsCommand reads Annotations, which creates the loader if absent,
            // and is refreshed in RemoveAnnotation.
            GoToPageCommand = new Command<object>(OnGoToPageCommand);
            GoToPreviousPageCommand = new Command(GoToPreviousPage, () => m_isDocumentLoaded && PageNumber > 1);
            GoToNextPageCommand = new Command(GoToNextPage, () => m_isDocumentLoaded && PageNumber < PageCount);
            GoToFirstPageCommand = new Command(GoToFirstPage, () => m_isDocumentLoaded && PageNumber > 1);
            GoToLastPageCommand = new Command(GoToLastPage, () => m_isDocumentLoaded && PageNumber < PageCount);
            ScrollToOffsetCommand = new Command<object>(OnScrollToOffsetCommand);
            LoadDocumentCommand = new Command<object>(OnLoadDocumentCommand);
            SaveDocumentCommand = new Command<object>(OnSaveDocumentCommand);
            SearchTextCommand = new Command<object>(OnSearchTextCommand);
            UndoCommand = new Command(Undo, () => changeTracker != null && changeTracker.CanUndo);
            RedoCommand = new Command(Redo, () => changeTracker != null && changeTracker.CanRedo);
            RemoveAllAnnotationsCommand = new Command(this.RemoveAllAnnotations, () => this.Annotations.Count > 0);
        }

        private void UnloadPasswordEventArgs()
        {
            // The arguments' Unload is called before the reference is dropped.
            if (m_passwordRequestedEventArgs != null)
            {
                m_passwordRequestedEventArgs.Unload();
                m_passwordRequestedEventArgs = null;
            }
        }

        private void NotifyDocumentLoadingFailed(Exception? exception, string message)
        {
            // Raised directly, without the Handled check or the error dialog that
            // InvokeDocumentLoadFailed applies.
            DocumentLoadFailedEventArgs args = new DocumentLoadFailedEventArgs();
            args.SetData(exception, message);
            DocumentLoadFailed?.Invoke(this, args);
        }

        private void OnGoToPageCommand(object? destinationPage)
        {
            // Accepts any value whose ToString parses as an int, such as 5 or "5". Anything else,
            // including null, is ignored.
            bool isParse = int.TryParse(destinationPage?.ToString(), out int destinationPageIndex);
            if (isParse)
            {
                GoToPage(destinationPageIndex);
            }
        }

        private void OnScrollToOffsetCommand(object? parameter)
        {
            // Expects a double array of exactly two items, horizontal first and vertical second.
            // Other parameters are ignored.
            double[]? arguments = parameter as double[];
            if (arguments != null && arguments.Length == 2)
            {
                double horizontalValue = arguments[0];
                double verticalValue = arguments[1];
                ScrollToOffset(horizontalValue, verticalValue);
            }
        }

        private void OnSaveDocumentCommand(object? parameter)
        {
            // Only a Stream parameter triggers a save.
            if (parameter != null && parameter is Stream outputStream)
                SaveDocument(outputStream);
        }

        private void OnLoadDocumentCommand(object? parameter)
        {
            // Accepts a Stream, or an object array holding a Stream plus an optional string
            // password and FlattenOptions in any order. A later item of the same type replaces an
            // earlier one. Byte arrays are not accepted, and nothing loads without a stream.
            Stream? documentStream = null;
            string? password = null;
            FlattenOptions? flattenOptions = null;
            if (parameter != null && parameter is object[])
            {
                foreach (object item in (object[])parameter)
                {
                    if (item is Stream)
                    {
                        documentStream = (Stream)item;
                    }
                    else if (item is string)
                    {
                        password = (string)item;
                    }
                    else if (item is FlattenOptions)
                    {
                        flattenOptions = (FlattenOptions)item;
                    }
                }
            }
            else if (parameter is Stream)
            {
                documentStream = (Stream)parameter;
            }

            // Absent flatten options become FlattenOptions.None, while an absent password stays
            // null. All branches load synchronously through LoadDocument(Stream).
            if (documentStream != null && password == null && flattenOptions == null)
            {
                LoadDocument(documentStream, null, FlattenOptions.None);
            }
            else if (documentStream != null && password != null && flattenOptions != null)
            {
                LoadDocument(documentStream, password, flattenOptions);
            }
            else if (documentStream != null && password != null && flattenOptions == null)
            {
                LoadDocument(documentStream, password, FlattenOptions.None);
            }
            else if (documentStream != null && password == null && flattenOptions != null)
            {
                LoadDocument(documentStream, null, flattenOptions);
            }
        }

        private async void OnSearchTextCommand(object? text)
        {
            // Null or empty text does nothing. The search result is not returned, so it is visible
            // only through TextSearchProgress and the document view.
            string? searchText = text as string;
            if (searchText != null && !string.IsNullOrEmpty(searchText))
            {
                await this.SearchTextAsync(searchText);
            }
        }

        private void UnloadDocumentResources()
        {
            // Releases the viewport state, then the annotations, then the parsed document.
            m_viewportManager?.Unload();
            annotationsLoader?.Unload();
            m_documentManager?.UnloadCurrentDocument();
        }

        private void CheckViewportManagerReady()
        {
            // The viewport manager is created once and given to the scroll view. Its property
            // changes drive page tracking.
            if (m_viewportManager == null)
            {
                m_viewportManager = new ViewportManager();
                m_viewportManager.PropertyChanged += this.OnViewportPropertyChanged;
                ScrollView?.AssignViewportManager(m_viewportManager);
            }
        }

        private void CheckDocumentManagerReady()
        {
            if (m_documentManager == null)
            {
                // The document manager's events drive the load flow: completion goes to
                // OnDocumentLoadingCompleted, failure to OnDocumentLoadingFailed and password
                // requests to OnPasswordRequested.
                m_documentManager = new PdfDocumentManager();
                m_documentManager.PropertyChanged += this.OnDocumentPropertyChanged;
                m_documentManager.DocumentLoadingCompleted += this.OnDocumentLoadingCompleted;
                m_documentManager.DocumentLoadingFailed += this.OnDocumentLoadingFailed;
                m_documentManager.PasswordRequested += this.OnPasswordRequested;
            }
        }

        private void CheckAnnotationsLoaderReady()
        {
            if (annotationsLoader == null)
            {
                // Called from loads and from the Annotations and FormFields getters. The loader
                // starts with the current navigation flags and AnnotationSettings, and is tied to
                // the document manager, created here if needed. It receives BackupAnnotations, and
                // its events go to handlers that record undo steps and raise the public events.
                annotationsLoader = new AnnotationsLoader();
                annotationsLoader.EnableDocumentLinkNavigation = this.EnableDocumentLinkNavigation;
                annotationsLoader.EnableHyperlinkNavigation = this.EnableHyperlinkNavigation;
                annotationsLoader.PanModeChangeRequested += AnnotationsLoader_PanModeChangeRequested;
                annotationsLoader.AnnotationSelected += this.AnnotationsLoader_AnnotationSelected;
                annotationsLoader.AnnotationAdded += this.AnnotationsLoader_AnnotationAdded;
                annotationsLoader.AnnotationPropertyChanged += this.AnnotationsLoader_AnnotationPropertyChanged;
                annotationsLoader.FormFieldPropertyChanged += this.AnnotationsLoader_FormFieldPropertyChanged;
                annotationsLoader.InkErased += this.AnnotationsLoader_InkErased;
                annotationsLoader.AnnotationPropertyChanging += this.AnnotationsLoader_AnnotationPropertyChanging;
                annotationsLoader.FormFieldFocusChanged += this.AnnotationsLoader_FormFieldFocusChanged;
                annotationsLoader.AnnotationDeselected += this.AnnotationsLoader_AnnotationDeselected;
                annotationsLoader.PageTapped += this.AnnotationsLoader_PageTapped;
                annotationsLoader.FreeTextAnnotationDoubleTapped += this.AnnotationsLoader_FreeTextAnnotationDoubleTapped;
                annotationsLoader.InkSessionEnded += AnnotationsLoader_InkSessionEnded;
                annotationsLoader.DispatchRequested += AnnotationsLoader_DispatchRequested;
                annotationsLoader.Settings = this.AnnotationSettings;
                CheckDocumentManagerReady();
                annotationsLoader.SetDocumentManager(m_documentManager);
                annotationsLoader.LinkTapped += this.AnnotationsLoader_LinkTapped;
                annotationsLoader.FormFieldTapped += this.AnnotationsLoader_FormFieldTapped;
                annotationsLoader.StickyNoteDoubleTapped += this.AnnotationsLoader_StickyNoteDoubleTapped;
                annotationsLoader.BackupAnnotation = this.BackupAnnotations;
            }
        }

        private void AnnotationsLoader_FreeTextAnnotationDoubleTapped(object? sender, AnnotationEventArgs e)
        {
            // A double-tapped free-text annotation opens the free-text editor dialog.
            if (e.Annotation != null)
                this.ShowFreeTextDialog(e.Annotation);
        }

        private void AnnotationsLoader_FormFieldFocusChanged(object? sender, FormFieldFocusChangedEvenArgs e)
        {
            // Focusing a text field closes any open combo box list before FormFieldFocusChanged is
            // raised.
            if (e.FormField is TextFormField)
                CloseComboBoxListView();
            FormFieldFocusChanged?.Invoke(this, e);
        }

        private void TextFormItem_AndroidKeyboardAppeared(object? sender, AndroidKeyboardEventArgs e)
        {
            if (sender is FormWidget formItem)
            {
                // Converts the widget's bottom-left corner to client coordinates and compares it
                // with the keyboard top, which is viewer height minus keyboard height. For
                // example, point Y 900, height 1000 and keyboard 300 give a margin of 200, so the
                // view scrolls down 200 and right by point X. A field above the keyboard causes no
                // scroll.
                var location = new PointF(formItem.Bounds.Left, formItem.Bounds.Bottom);
                PointF point = ConversionUtil.ConvertPagePointToClientPoint(location, formItem.PageIndex + 1, ScrollView!.ContentSize, this.DocumentView!.Height, m_viewportManager, m_documentManager.PageSizeMultiplier);
                var yMargin = point.Y - (this!.Height - e.KeyboardHeight);
                if (yMargin > 0)
                {
                    this.ScrollView.ScrollTo(this.ScrollView.ScrollX + point.X, this.ScrollView.ScrollY + yMargin, true);
                }
            }
        }

        private void AnnotationsLoader_StickyNoteDoubleTapped(object? sender, AnnotationEventArgs e)
        {
            if (e.Annotation != null)
                ShowStickyNoteDialog(e.Annotation);
        }

        private void AnnotationsLoader_InkErased(object? sender, InkErasedEventArgs e)
        {
            // Forwards erase results to InkErased, which records them as one undo step.
            this.InkErased(sender, e);
        }

        private void AnnotationsLoader_DispatchRequested(object? sender, DispatchRequestedEventArgs e)
        {
            // Runs the loader's requested action on the UI thread. A null action is ignored.
            if (e.Action != null)
                DispatcherUtils.Dispatch(this, e.Action);
        }

        private void AnnotationsLoader_AnnotationPropertyChanging(object? sender, AnnotationPropertyChangingEventArgs e)
        {
            this.OnAnnotationPropertyChanging(sender, e);
        }

        private void AnnotationsLoader_AnnotationPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            this.OnAnnotationPropertyChanged(sender, e);
        }

        private void AnnotationsLoader_FormFieldPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // A newly set signature is added as an annotation unless it is already present. A
            // cleared signature removes its associated ink if that ink still overlaps the field's
            // first widget.
            if (sender is SignatureFormField signatureFormField && e.PropertyName == "Signature")
            {
                if (signatureFormField.Signature != null)
                {
                    if (!this.Annotations.Contains(signatureFormField.Signature))
                    {
                        this.AddAnnotation(signatureFormField.Signature);
                    }
                }
                else if (signatureFormField.AssociatedSignature != null)
                {
                    if (signatureFormField.FormWidgets![0].Bounds.IntersectsWith(signatureFormField.AssociatedSignature.Bounds))
                    {
                        if (this.Annotations.Contains(signatureFormField.AssociatedSignature))
                        {
                            RemoveAnnotation(signatureFormField.AssociatedSignature);
                        }
                    }
                }
            }

            // Value changes arrive as FormFieldPropertyChangedEventArgs carrying old and new
            // values. Each one is recorded as its own undo step unless the tracker reports a bulk
            // form change in progress. FormFieldValueChanged is raised either way.
            if (e is FormFieldPropertyChangedEventArgs propertyChangedArgs && sender is FormField formField)
            {
                object? oldValue = propertyChangedArgs.OldValue;
                object? newValue = propertyChangedArgs.NewValue;
                if (changeTracker == null || !changeTracker.IsBulkFormChangeInProgress)
                {
                    this.CheckChangeTrackerReady();
                    FormFieldChangeRecord item = new FormFieldChangeRecord(formField, oldValue, newValue);
                    FormFieldEditCommand command = new FormFieldEditCommand(item);
                    changeTracker?.RegisterChange(command);
                }

                var args = new FormFieldValueChangedEventArgs(formField, oldValue, newValue);
                this.FormFieldValueChanged?.Invoke(this, args);
            }
        }

        private void OnAnnotationPropertyChanging(object? sender, AnnotationPropertyChangingEventArgs e)
        {
            if (sender is Annotation annotation)
            {
                // Only these property names, plus any property on a stamp, are checked against
                // AnnotationSettings.CanEdit. The change is cancelled when editing is not allowed,
                // and other properties are never blocked here.
                bool shouldTrackChanges =
                e.PropertyName == "Color" ||
                e.PropertyName == "FillColor" ||
                e.PropertyName == "Opacity" ||
                e.PropertyName == "BorderWidth" ||
                e.PropertyName == "BorderWidth" ||
                e.PropertyName == "Name" ||
                e.PropertyName == "BoundingBox" ||
                e.PropertyName == "IntermediateBounds" ||
                (annotation is LineAnnotation && e.PropertyName == "Points") ||
                (annotation is InkAnnotation && e.PropertyName == "PointsCollection") ||
                annotation is StampAnnotation ||
                (annotation is PolylineAnnotation && e.PropertyName == "Points") ||
                (annotation is PolygonAnnotation && e.PropertyName == "Points") ||
                (annotation is FreeTextAnnotation && e.PropertyName == "BorderColor") ||
                (annotation is FreeTextAnnotation && e.PropertyName == "BorderWidth") ||
                (annotation is FreeTextAnnotation && e.PropertyName == "FontSize");

                if (shouldTrackChanges)
                {
                    e.CancelChange = !this.AnnotationSettings.CanEdit(annotation);
                }
            }
        }

        private void InkErased(object sender, InkErasedEventArgs e)
        {
            // One erase gesture becomes one undo step holding every affected ink, with the event's
            // old and new values. Inks left with no points are removed without their own undo
            // record, and the rest raise AnnotationEdited. The command receives
            // AddEraseredInkAnnotion and RemoveErasedInkAnnotation, neither of which records undo
            // steps.
            CheckChangeTrackerReady();
            var erasedInkAnnotations = new List<InkAnnotation>();

            foreach (var erasedInkView in e.ErasedInkViews)
            {
                if (erasedInkView is IAnnotationView inkDrawableView)
                {
                    if (inkDrawableView.Annotation is InkAnnotation inkAnnotation)
                    {
                        erasedInkAnnotations.Add(inkAnnotation);
                        if (inkAnnotation.PointsCollection.Count == 0)
                        {
                            RemoveErasedInkAnnotation(inkAnnotation);
                        }
                        else
                        {
                            AnnotationEventArgs annotationEventArgs = new AnnotationEventArgs(inkAnnotation);
                            AnnotationEdited?.Invoke(this, annotationEventArgs);
                        }
                    }
                }
            }

            var command = new InkErasedCommand(erasedInkAnnotations, e.OldValue, e.NewValue, AddEraseredInkAnnotion, RemoveErasedInkAnnotation);
            changeTracker?.RegisterChange(command);
        }

        private void OnAnnotationPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (sender is Annotation annotation)
            {
                // Moving an ink signature keeps its field in sync. It becomes the field's
                // signature while it overlaps the field's first widget and is detached once it no
                // longer does.
                if (annotation is InkAnnotation inkSignature && e.PropertyName == "Bounds")
                {
                    var signatureFormField = this.FormFields?.Where(field => field is SignatureFormField signatureField && signatureField.AssociatedSignature == inkSignature).FirstOrDefault();
                    if (signatureFormField is SignatureFormField signField)
                    {
                        if (signField.FormWidgets![0].Bounds.IntersectsWith(inkSignature.Bounds))
                            signField.Signature = inkSignature;
                        else
                            signField.Signature = null;
                    }
                }

                if (e.PropertyName == "BorderWidth")
                {
                    // A border width change on ink updates its bounds from the old and new
                    // thickness. These casts require AnnotationPropertyChangedEventArgs carrying
                    // float values.
                    if (annotation is InkAnnotation annot)
                    {
                        var borderPropertyChanged = (AnnotationPropertyChangedEventArgs)e;
                        float oldThickness = (float)borderPropertyChanged!.OldValue!;
                        float newThickness = (float)borderPropertyChanged!.NewValue!;
                        annot.UpdateBoundsWithThickness(oldThickness, newThickness);
                    }
                }

                // The annotation's view is updated for every property change before any undo
                // handling.
                this.DocumentView?.UpdateAnnotationView(annotation, e.PropertyName!);
                // For wet ink in ink mode, only point-collection changes are recorded as undo
                // steps, and no AnnotationEdited is raised. Every other change, except the
                // MarkAnnotationViewDirty and BoundingBox notifications, goes to
                // OnAnnotationEdited.
                if (this.AnnotationMode == Maui.PdfViewer.AnnotationMode.Ink && annotation is InkAnnotation { State: InkState.Wet })
                {
                    if (e is AnnotationPropertyChangedEventArgs inkPropertyChangedArgs && inkPropertyChangedArgs.PropertyName == "PointsCollection")
                    {
                        this.CheckChangeTrackerReady();
                        AnnotationEditCommand inkEditCommand = new AnnotationEditCommand(annotation, inkPropertyChangedArgs.PropertyName!, inkPropertyChangedArgs.OldValue!, inkPropertyChangedArgs.NewValue!);
                        changeTracker?.RegisterChange(inkEditCommand);
                    }
                }
                else
                {
                    bool shouldNotify = e.PropertyName != "MarkAnnotationViewDirty" && e.PropertyName != "BoundingBox";
                    if (shouldNotify)
                        this.OnAnnotationEdited(annotation, (AnnotationPropertyChangedEventArgs)e);
                }
            }
        }

        private void AnnotationsLoader_InkSessionEnded(object? sender, InkSessionEndedEventArgs e)
        {
            // Each unconfirmed ink not on PageNumberToSkip, where -1 skips none, is marked Dry and
            // reported through AnnotationAdded. These inks are collected first and removed from
            // the loader's unconfirmed list in a second pass.
            var removeInksAfterSessionEnded = new List<InkAnnotation>();
            foreach (InkAnnotation inkAnnotation in e.UnconfirmedInks)
            {
                if (e.PageNumberToSkip == -1 || inkAnnotation.PageNumber != e.PageNumberToSkip)
                {
                    inkAnnotation.State = InkState.Dry;
                    InkAnnotation inkAnnot = inkAnnotation;
                    this.AnnotationAdded?.Invoke(this, new AnnotationEventArgs(inkAnnot));
                    removeInksAfterSessionEnded.Add(inkAnnot);
                }
            }

            foreach (InkAnnotation ink in removeInksAfterSessionEnded)
            {
                this.annotationsLoader?.UnconfirmedInks.Remove(ink);
            }

            // Every page view except the skipped page clears its ink canvas. This loop requires
            // DocumentView to exist.
            for (int j = 0; j < this.DocumentView!.Children.Count; j++)
            {
                if (this.DocumentView.Children[j] is PdfPageView pageView && pageView.PageNumber != e.PageNumberToSkip)
                {
                    pageView.ResetInkCanvas();
                }
            }
        }

        private async void ShowToast()
        {
            // The toast is added to Children, made fully opaque with the localized hint and made
            // input-transparent so taps reach the page. It is then faded to 0 over 2000 ms with
            // SinIn easing.
            if (this.toast != null && this.toastText != null)
            {
                this.toast.HorizontalOptions = LayoutOptions.Center;
                this.toast.VerticalOptions = LayoutOptions.Center;
                this.Children.Add(this.toast);
                this.toast.Opacity = 1;
                this.toastText.Text = SfPdfViewerResources.GetLocalizedString("AddFreeTextToastMessage");
                this.toast.InputTransparent = true;
                _ = await this.toast.FadeTo(0, 2000, Easing.SinIn);
            }
        }

        internal void CreateFreeTextToast()
        {
            // Builds a new toast border and label that start fully transparent. ShowToast makes
            // them visible.
            this.toast = new Border()
            {
                AutomationId = "toast",
                BackgroundColor = Colors.Black,
                Padding = new Thickness(8),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Opacity = 0,
            };

            this.toast.StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle()
            {
                CornerRadius = 4
            };

            this.toastText = new Label()
            {
                TextColor = Colors.White,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                AutomationId = "toastText"
            };

            this.toast.Content = toastText;
        }

        private void AnnotationsLoader_PageTapped(object? sender, EventArgs e)
        {
            // Tapping empty page space deselects the current annotation, unless the sticky-note
            // dialog is attached.
            bool isStickyNoteDialogVisible = this.stickyNoteDialog != null && this.stickyNoteDialog.Parent != null;
            if (!isStickyNoteDialogVisible)
                this.DeselectAnnotation(this.SelectedAnnotation!);
        }

        private void CheckChangeTrackerReady()
        {
            // The tracker is created on first use, and its CanUndo and CanRedo changes refresh the
            // undo and redo commands.
            if (changeTracker == null)
            {
                changeTracker = new ChangeTracker();
                changeTracker.PropertyChanged += ChangeTracker_PropertyChanged!;
            }
        }

        private void ChangeTracker_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            var tracker = sender as ChangeTracker;
            // The refresh runs on the UI thread, and only CanUndo and CanRedo changes are handled.
            DispatcherUtils.Dispatch(this, () =>
            {
                if (e.PropertyName == "CanUndo" && UndoCommand is Microsoft.Maui.Controls.Command undoCommand)
                {
                    undoCommand.ChangeCanExecute();
                }
                else if (e.PropertyName == "CanRedo" && RedoCommand is Microsoft.Maui.Controls.Command redoCommand)
                {
                    redoCommand.ChangeCanExecute();
                }
            });
        }

        private bool isErasedInkAnnotation(Annotation Annotation, AnnotationPropertyChangedEventArgs e)
        {
            // Returns false only for point-collection changes on ink while in InkEraser mode.
            // Those changes are covered by the InkErasedCommand that InkErased registers, so
            // OnAnnotationEdited does not record them again.
            if (Annotation is InkAnnotation)
            {
                if (AnnotationMode == Maui.PdfViewer.AnnotationMode.InkEraser && e.PropertyName == "PointsCollection")
                {
                    return false;
                }
                else
                    return true;
            }
            else
                return true;
        }

        private void OnAnnotationEdited(Annotation annotation, AnnotationPropertyChangedEventArgs e)
        {
            // Records the property's old and new values as an undo step, then raises
            // AnnotationEdited.
            if (isErasedInkAnnotation(annotation, e))
            {
                this.CheckChangeTrackerReady();
                AnnotationEditCommand command = new AnnotationEditCommand(annotation, e.PropertyName!, e.OldValue!, e.NewValue!);
                changeTracker?.RegisterChange(command);
                AnnotationEventArgs annotationEventArgs = new AnnotationEventArgs(annotation);
                AnnotationEdited?.Invoke(this, annotationEventArgs);
            }
        }

        internal void Undo()
        {
            // Does nothing until a change tracker exists, that is, before the first recorded
            // change.
            changeTracker?.Undo();
        }

        internal void Redo()
        {
            // Does nothing until a change tracker exists, that is, before the first recorded
            // change.
            changeTracker?.Redo();
        }

        private void AnnotationsLoader_AnnotationDeselected(object? sender, AnnotationEventArgs e)
        {
            // Restores double-tap zoom, which AnnotationsLoader_AnnotationSelected turns off for
            // sticky notes and free text.
            if (this.ScrollView != null && this.ScrollView.m_panZoomListener != null && !this.ScrollView.m_panZoomListener.AllowDoubleTapZoom)
                this.ScrollView.m_panZoomListener.AllowDoubleTapZoom = true;
            this.SelectedAnnotation = null!;
            this.AnnotationDeselected?.Invoke(this, e);
        }

        private void OnAnnotationRemoved(Annotation annotation)
        {
            // Removing an ink that is a field's signature clears that field's Signature.
            var inkSign = annotation as InkAnnotation;
            if (inkSign != null)
            {
                var signatureFormField = this.FormFields?.Where(field => field is SignatureFormField signatureField && signatureField.Signature == inkSign).FirstOrDefault();
                if (signatureFormField is SignatureFormField signField)
                    signField.Signature = null;
            }
            CheckChangeTrackerReady();
            // The two callbacks are passed in the opposite order from OnAnnotationAdded, so this
            // record reverses a removal rather than an addition.
            IChangeCommand removeAnnotationCommand = new AnnotationAddRemoveCommand(annotation, AddAnnotation, RemoveAnnotation);
            changeTracker?.RegisterChange(removeAnnotationCommand);
            this.AnnotationRemoved?.Invoke(this, new AnnotationEventArgs(annotation));
        }

        private void OnAnnotationAdded(Annotation annotation)
        {
            // Adding back an ink associated with a signature field makes it that field's signature
            // again.
            var inkSign = annotation as InkAnnotation;
            if (inkSign != null)
            {
                var signatureFormField = this.FormFields?.Where(field => field is SignatureFormField signatureField && signatureField.AssociatedSignature == inkSign).FirstOrDefault();
                if (signatureFormField is SignatureFormField signField)
                    signField.Signature = inkSign;
            }

            CheckChangeTrackerReady();
            IChangeCommand command = new AnnotationAddRemoveCommand(annotation, RemoveAnnotation, AddAnnotation);
            changeTracker?.RegisterChange(command);
            this.AnnotationAdded?.Invoke(this, new AnnotationEventArgs(annotation));
        }

        private void AnnotationsLoader_AnnotationAdded(object? sender, AnnotationEventArgs e)
        {
            // Annotations drawn through the UI get their undo record here. With
            // AggregateInkStrokes in ink mode, AnnotationAdded is held back for ink, and
            // AnnotationsLoader_InkSessionEnded raises it when the session ends.
            this.CheckChangeTrackerReady();
            IChangeCommand command = new AnnotationAddRemoveCommand(e.Annotation, RemoveAnnotation, AddAnnotation);
            changeTracker?.RegisterChange(command);
            if (e.Annotation is InkAnnotation && this.AnnotationMode == Maui.PdfViewer.AnnotationMode.Ink && this.AnnotationSettings.Ink.AggregateInkStrokes)
                return;
            this.AnnotationAdded?.Invoke(this, e);
        }

        private void AnnotationsLoader_AnnotationSelected(object? sender, AnnotationEventArgs e)
        {
            // Selecting a different annotation first deselects the previous one.
            if (this.SelectedAnnotation != null && this.SelectedAnnotation != e.Annotation)
            {
                this.DeselectAnnotation(this.SelectedAnnotation);
            }

            this.SelectedAnnotation = e.Annotation;
            // Double-tap zoom is turned off while a sticky note or free text is selected, so a
            // double tap can open its editor. AnnotationsLoader_AnnotationDeselected turns it back
            // on.
            if ((this.SelectedAnnotation is StickyNoteAnnotation || this.SelectedAnnotation is FreeTextAnnotation) && this.ScrollView != null && this.ScrollView.m_panZoomListener != null)
                this.ScrollView.m_panZoomListener.AllowDoubleTapZoom = false;
            this.AnnotationSelected?.Invoke(this, e);
        }

        private void AnnotationsLoader_PanModeChangeRequested(object? sender, PanModeChangeRequestedEventArgs e)
        {
            // Pan on allows scrolling in both directions and pan off stops scrolling. Text
            // selection is switched along with it.
            if (this.ScrollView != null)
            {
                if (e.EnablePan)
                {
                    this.ScrollView.Orientation = ScrollOrientation.Both;
                }
                else
                {
                    this.ScrollView.Orientation = ScrollOrientation.Neither;
                }
            }

            if (this.m_textInfoManager != null)
                this.m_textInfoManager.EnableTextSelection = e.EnablePan;
        }

        private void CheckReadyToLoad(string? password = null)
        {
            // A load without a password closes any open password dialog. A password retry keeps it
            // open so a wrong password can be reported in it.
            if (password == null)
                ClosePasswordDialog();
            // A loaded document is unloaded before the next one starts.
            if (m_isDocumentLoaded)
                Unload();
            // The managers are created before CheckViewsAreReady runs, because the document view
            // is given them when it is created.
            CheckViewportManagerReady();
            CheckDocumentManagerReady();
            CheckAnnotationsLoaderReady();

            // The text info manager is created once and reused for later documents.
            if (m_textInfoManager == null)
            {
                m_textInfoManager = new TextInfoManager();
                m_textInfoManager.AssignDocumentManager(m_documentManager);
                m_textInfoManager.Settings = this.TextSelectionSettings;
                m_textInfoManager.EnableTextSelection = this.EnableTextSelection;
                m_textInfoManager.SelectionChanged += OnSelectionChanged;
                m_textInfoManager.TextMarkupRequested += OnTextMarkupRequested;
            }

            // Gives the document manager the annotations loader before parsing starts.
            m_documentManager.annotationsLoader = annotationsLoader;

            // View setup is queued to the UI thread.
            DispatcherUtils.Dispatch(this, CheckViewsAreReady);

            if (m_density != null)
            {
                m_documentManager.DeviceDensity = m_density.Value;
            }

            // Passes the current load's token source, set by LoadDocumentAsync, which may be null.
            m_documentManager.CancellationTokenSource = m_cancellationTokenSource;
        }

        private void OnTextMarkupRequested(object? sender, TextMarkupRequestedEventArgs e)
        {
            // The request carries the menu's localized label, so it is compared with localized
            // names. An unmatched label adds nothing.
            if (e.TextMarkupAnnotationType == SfPdfViewerResources.GetLocalizedString("Highlight"))
                AddTextMarkupAnnotation(TextMarkupAnnotationType.Highlight);
            else if (e.TextMarkupAnnotationType == SfPdfViewerResources.GetLocalizedString("Underline"))
                AddTextMarkupAnnotation(TextMarkupAnnotationType.Underline);
            else if (e.TextMarkupAnnotationType == SfPdfViewerResources.GetLocalizedString("Strikeout"))
                AddTextMarkupAnnotation(TextMarkupAnnotationType.StrikeOut);
            else if (e.TextMarkupAnnotationType == SfPdfViewerResources.GetLocalizedString("Squiggly"))
                AddTextMarkupAnnotation(TextMarkupAnnotationType.Squiggly);
        }

        private void AddTextMarkupAnnotation(TextMarkupAnnotationType textMarkupType)
        {
            // Uses the current selection's line bounds, bounding box and page, with the color and
            // opacity of the matching AnnotationSettings entry.
            if (m_textInfoManager == null)
                return;
            switch (textMarkupType)
            {
                case TextMarkupAnnotationType.Highlight:
                    AddTextMarkupAnnotation(m_textInfoManager.SelectedTextLineBoundsInPixels!, m_textInfoManager.GetBoundingBox()!, m_textInfoManager.CurrentSelectionPageNumber, textMarkupType, AnnotationSettings.Highlight.Color, AnnotationSettings.Highlight.Opacity);
                    break;
                case TextMarkupAnnotationType.Underline:
                    AddTextMarkupAnnotation(m_textInfoManager.SelectedTextLineBoundsInPixels!, m_textInfoManager.GetBoundingBox()!, m_textInfoManager.CurrentSelectionPageNumber, textMarkupType, AnnotationSettings.Underline.Color, AnnotationSettings.Underline.Opacity);
                    break;
                case TextMarkupAnnotationType.Squiggly:
                    AddTextMarkupAnnotation(m_textInfoManager.SelectedTextLineBoundsInPixels!, m_textInfoManager.GetBoundingBox()!, m_textInfoManager.CurrentSelectionPageNumber, textMarkupType, AnnotationSettings.Squiggly.Color, AnnotationSettings.Squiggly.Opacity);
                    break;
                case TextMarkupAnnotationType.StrikeOut:
                    AddTextMarkupAnnotation(m_textInfoManager.SelectedTextLineBoundsInPixels!, m_textInfoManager.GetBoundingBox()!, m_textInfoManager.CurrentSelectionPageNumber, textMarkupType, AnnotationSettings.StrikeOut.Color, AnnotationSettings.StrikeOut.Opacity);
                    break;
            }
        }

        private void CheckViewsAreReady()
        {
            // Activates the scroll view and subscribes ZoomEnded so the extent updates after each
            // zoom. It closes any error message left by an earlier failed load and creates the
            // document view if needed.
            ScrollView?.Activate();
            if (ScrollView != null)
                ScrollView.ZoomEnded += OnZoomEnded;
            CloseDialog(messageDialog);
            CheckDocumentViewIsReady();
        }

        private void OnZoomEnded(object? sender, ZoomEventArgs e)
        {
            this.UpdateExtentDimensions();
        }

        private void CheckDocumentViewIsReady()
        {
            // The document view is created once, becomes the scroll view's content and is wired to
            // the viewport, document, annotation and text managers.
            if (DocumentView == null)
            {
                DocumentView = new PdfDocumentView();
                if (ScrollView != null)
                    ScrollView.Content = DocumentView;
                DocumentView.AssignViewportManager(m_viewportManager);
                DocumentView.AssignDocumentManager(m_documentManager);
                DocumentView?.AssignAnnotationsLoader(annotationsLoader);
                DocumentView?.AssignTextInfoManager(m_textInfoManager);
            }
        }

        private void ExecutePreloadRequests()
        {
            // The zoom is applied first, so page and scroll positions use the new scale. A page
            // request takes precedence over a scroll request, and both stay set until
            // OnDocumentLoaded clears them.
            if (m_zoomToRequest != null)
            {
                ZoomTo(m_zoomToRequest.Value);
                m_zoomToRequest = null;
            }

            if (m_goToPageRequest != null)
            {
                GoToPage(m_goToPageRequest.Value);
            }
            else if (m_scrollToRequest != null)
            {
                ScrollToOffset(m_scrollToRequest.Value.X, m_scrollToRequest.Value.Y);
            }
        }

        private void BackupLoadInputs(object documentSource, string? password = null, FlattenOptions? flattenOptions = FlattenOptions.None, CancellationTokenSource? cancellationTokenSource = null, bool isAsynchronousRequest = false)
        {
            // Setting DocumentSource raises OnDocumentSourceChanged, which does nothing before the
            // control has loaded. The first ViewportWidth change then loads the source with these
            // stored inputs.
            DocumentSource = documentSource;
            m_password = password;
            this.flattenOptions = flattenOptions;
            m_cancellationTokenSource = cancellationTokenSource;
            m_isAsynchronousLoadRequest = isAsynchronousRequest;
        }

        private void BackupAnnotation(Annotation annotation)
        {
            // Collects annotations added before the document view exists, in the list shared with
            // the loader.
            this.BackupAnnotations.Add(annotation);
        }

        private void ClearBackupLoadInputs()
        {
            // DocumentSource and flattenOptions are kept, so a later DocumentSource change can
            // reuse the options.
            m_password = null;
            m_cancellationTokenSource = null;
            m_isAsynchronousLoadRequest = false;
        }

        private async void LoadDocument(object documentSource, string? password = null, FlattenOptions? flattenOptions = FlattenOptions.None)
        {
            // Only Stream and byte[] sources load, and other types are ignored. The asynchronous
            // path is taken unless the stored flag is explicitly false.
            if (documentSource == null)
                Unload();
            else
            {
                if (m_isAsynchronousLoadRequest == null || m_isAsynchronousLoadRequest.Value)
                {
                    if (documentSource is Stream documentStream)
                        await LoadDocumentAsync(documentStream, password, flattenOptions);
                    else if (documentSource is byte[] documentBytes)
                        await LoadDocumentAsync(documentBytes, password, flattenOptions);
                }
                else
                {
                    if (documentSource is Stream documentStream)
                        LoadDocument(documentStream, password, flattenOptions);
                    else if (documentSource is byte[] documentBytes)
                        LoadDocument(documentBytes, password, flattenOptions);
                }
            }
        }

        private void ZoomTo(double zoomFactor)
        {
            // Zooms around the current scroll position. Before a load, the value is queued for
            // ExecutePreloadRequests.
            if (m_isDocumentLoaded)
                ScrollView?.ZoomTo(zoomFactor, new Point(ScrollView.ScrollX, ScrollView.ScrollY));
            else
                m_zoomToRequest = zoomFactor;
        }

        private void OnPdfViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Mirrors the viewer's FlowDirection onto the scroll head, scroll view and outline
            // view whenever it changes.
            if (e.PropertyName == "FlowDirection")
            {
                if (this.ScrollHeadView != null)
                {
                    this.ScrollHeadView.FlowDirection = this.FlowDirection;
                }

                if (this.ScrollView != null)
                {
                    this.ScrollView.FlowDirection = this.FlowDirection;
                }

                if (this.OutlineView != null)
                {
                    this.OutlineView.FlowDirection = this.FlowDirection;
                }
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // Orientation comes from the viewer's own size, not the device: wider than tall is
            // landscape, and anything else, including square, is portrait. A change flags the
            // document view to re-render.
            base.OnSizeAllocated(width, height);
            DisplayOrientation currentOrientation = this.Width > this.Height ? DisplayOrientation.Landscape : DisplayOrientation.Portrait;

            if (this.previousDeviceOrientation != currentOrientation)
            {
                if (this.DocumentView != null)
                {
                    this.DocumentView.RerenderRequiredOnOrientaitonChange = true;
                }
            }

            this.previousDeviceOrientation = currentOrientation;
        }

        private ScrollHeadView CreateScrollHeadView()
        {
            // Hidden until a load, with its text bound to PageNumber. It must be created after
            // AddScrollView because it attaches ScrollView.
            var scrollHeadView = new ScrollHeadView();
            scrollHeadView.IsVisible = false;
            scrollHeadView.BindTextContent(nameof(PageNumber), this);
            scrollHeadView.AttachedScrollView = ScrollView;
            return scrollHeadView;
        }

        /// <summary>
        /// Performs a text search query on the loaded PDF document.
        /// </summary>
        /// <param name="text">Text to be searched for</param>
        /// <param name="searchOption">Indicates the search mode. By default search will be performed from the starting</param>
        /// <returns>The search results.</returns>
        public async Task<TextSearchResult?> SearchTextAsync(string text, TextSearchOptions searchOption = TextSearchOptions.None, CancellationTokenSource? cancellationTokenSource = null)
        {
            // Clears any text selection first. Without a loaded document it returns null without
            // searching. The search runs on a pool thread, starts from the first visible page,
            // creates the search manager on first use after each load and uses a new token source
            // when none is given.
            m_textInfoManager?.ClearSelectionInfo();
            DocumentView?.RemoveTextSelection();
            TextSearchResult? results = null;
            if (m_isDocumentLoaded)
            {
                await Task.Run(() =>
                {
                    if (m_textSearchManager == null)
                    {
                        m_textSearchManager = new TextSearchManager();
                        m_textSearchManager.SearchProgress += OnSearchProgress;
                        m_textSearchManager.AssignDocumentManager(m_documentManager);
                        DocumentView?.AssignTextSearchManager(m_textSearchManager);
                    }

                    m_textSearchManager.Settings = this.TextSearchSettings;
                    if (m_viewportManager != null)
                        m_textSearchManager.StartingPageIndex = m_viewportManager.StartingPageNumber - 1;
                    if (cancellationTokenSource == null)
                    {
                        cancellationTokenSource = new CancellationTokenSource();
                    }

                    m_textSearchManager.SearchText(text, cancellationTokenSource, searchOption);
                    results = m_textSearchManager.SearchResults;
                });
            }

            return results;
        }

        private void OnSearchProgress(object? sender, TextSearchProgressEventArgs e)
        {
            // Progress goes to the document view first, then to TextSearchProgress subscribers.
            DocumentView?.OnSearchProgress(e);
            TextSearchProgress?.Invoke(this, e);
        }

        private void AddTextMarkupAnnotation(List<Rect> lineBounds, Rect boundingBox, int pageNumber, TextMarkupAnnotationType annotationType, Color color, Single opacity)
        {
            // Converts pixel rectangles to page units by dividing by the page size multiplier. For
            // example, with 1.5 the rect (150,300,75,30) becomes (100,200,50,20). The annotation
            // takes the PDF page's rotation and is added through AddAnnotation, which gives it an
            // undo step and AnnotationAdded.
            var boundingRectangle = new RectF((float)(boundingBox.X / AnnotationConstants.PageSizeMultiplier), (float)(boundingBox.Y / AnnotationConstants.PageSizeMultiplier), (float)(boundingBox.Width / AnnotationConstants.PageSizeMultiplier), (float)(boundingBox.Height / AnnotationConstants.PageSizeMultiplier));
            if (m_documentManager != null && m_documentManager.LoadedDocument != null)
            {
                // pageNumber is one-based, so the page is read at pageNumber - 1.
                PdfPageBase pdfPage = m_documentManager.LoadedDocument.Pages[pageNumber - 1];
                List<RectF> bounds = new List<RectF>();
                for (int i = 0; i < lineBounds.Count; i++)
                {
                    RectF bound = new RectF((float)(lineBounds[i].X / AnnotationConstants.PageSizeMultiplier), (float)(lineBounds[i].Y / AnnotationConstants.PageSizeMultiplier), (float)(lineBounds[i].Width / AnnotationConstants.PageSizeMultiplier), (float)(lineBounds[i].Height / AnnotationConstants.PageSizeMultiplier));
                    bounds.Add(bound);
                }

                Annotation? annotation = null;
                if (annotationType == TextMarkupAnnotationType.Highlight)
                {
                    HighlightAnnotation highlight = new HighlightAnnotation(pageNumber, bounds, boundingRectangle);
                    highlight.Rotation = pdfPage.Rotation;
                    annotation = highlight;
                }
                else if (annotationType == TextMarkupAnnotationType.Underline)
                {
                    UnderlineAnnotation underline = new UnderlineAnnotation(pageNumber, bounds, boundingRectangle);
                    underline.Rotation = pdfPage.Rotation;
                    annotation = underline;
                }
                else if (annotationType == TextMarkupAnnotationType.Squiggly)
                {
                    SquigglyAnnotation squiggly = new SquigglyAnnotation(pageNumber, bounds, boundingRectangle);
                    squiggly.Rotation = pdfPage.Rotation;
                    annotation = squiggly;
                }
                else if (annotationType == TextMarkupAnnotationType.StrikeOut)
                {
                    StrikeOutAnnotation strikeOut = new StrikeOutAnnotation(pageNumber, bounds, boundingRectangle);
                    strikeOut.Rotation = pdfPage.Rotation;
                    annotation = strikeOut;
                }

                if (annotation != null)
                {
                    annotation.SetColor(color);
                    annotation.SetOpacity(opacity);
                    AddAnnotation(annotation);
                }
            }
        }

        /// <summary>
        /// A programmatic approach to add an Annotation.
        /// </summary>
        /// <param name="annotation">The annotation instance to be added. The parameter type must be a <see cref="Annotation"/>.</param>
        public void AddAnnotation(Annotation annotation)
        {
            // Null is ignored. Unset properties are filled from settings and change handlers are
            // hooked. The annotation is then placed, or kept in BackupAnnotations before the
            // document view exists, an undo step is recorded and AnnotationAdded is raised. A
            // newly added sticky note without text opens its dialog, and its IsNewlyAdded flag is
            // reset.
            if (annotation == null)
                return;
            this.SetDefaultProperties(annotation);
            annotation!.PropertyChanged += this.OnAnnotationPropertyChanged;
            annotation.PropertyChanging += this.OnAnnotationPropertyChanging;
            this.AddAnnotationWithoutNotification(annotation);
            this.OnAnnotationAdded(annotation);
            if (annotation is StickyNoteAnnotation sticky && sticky.IsNewlyAdded == true)
            {
                if (string.IsNullOrEmpty(sticky.Text))
                {
                    ShowStickyNoteDialog(sticky);
                }

                sticky.IsNewlyAdded = false;
            }
        }

        private void AddEraseredInkAnnotion(Annotation annotation)
        {
            // Works like AddAnnotation but records no undo step. It is the re-add callback of the
            // ink erase command.
            if (annotation == null)
                return;
            this.SetDefaultProperties(annotation);
            annotation!.PropertyChanged += this.OnAnnotationPropertyChanged;
            annotation.PropertyChanging += this.OnAnnotationPropertyChanging!;
            this.AddAnnotationWithoutNotification(annotation);
            this.AnnotationAdded?.Invoke(this, new AnnotationEventArgs(annotation));
        }

        private void SetDefaultProperties(Annotation annotation)
        {
            // Sentinels mark unset values: -1 for opacity and border width, Transparent for
            // colors, and 0 for free-text font size and border width. Each is replaced by the
            // matching AnnotationSettings value, so a color deliberately set to Transparent is
            // also replaced. For example, a square with Opacity -1 gets
            // AnnotationSettings.Square.Opacity. Stamps only get opacity.
            if (annotation is SquareAnnotation square)
            {
                if (square.Opacity == -1)
                    square.SetOpacity((float)this.AnnotationSettings.Square.Opacity!);
                if (square.BorderWidth == -1)
                    square.SetThickness((float)this.AnnotationSettings.Square.BorderWidth!);
                if (square.Color == Colors.Transparent)
                    square.SetColor((Color)this.AnnotationSettings.Square.Color!);
                if (square.FillColor == Colors.Transparent)
                    square.SetFillColor((Color)this.AnnotationSettings.Square.FillColor!);
            }
            else if (annotation is CircleAnnotation circle)
            {
                if (circle.Opacity == -1)
                    circle.SetOpacity((float)this.AnnotationSettings.Circle.Opacity!);
                if (circle.BorderWidth == -1)
                    circle.SetThickness((float)this.AnnotationSettings.Circle.BorderWidth!);
                if (circle.Color == Colors.Transparent)
                    circle.SetColor((Color)this.AnnotationSettings.Circle.Color!);
                if (circle.FillColor == Colors.Transparent)
                    circle.SetFillColor((Color)this.AnnotationSettings.Circle.FillColor!);
            }
            else if (annotation is LineAnnotation line)
            {
                if (line.Opacity == -1)
                    line.SetOpacity((float)this.AnnotationSettings.Line.Opacity!);
                if (line.BorderWidth == -1)
                    line.SetThickness((float)this.AnnotationSettings.Line.BorderWidth!);
                if (line.Color == Colors.Transparent)
                    line.SetColor((Color)this.AnnotationSettings.Line.Color!);
            }
            else if (annotation is InkAnnotation ink)
            {
                if (ink.Opacity == -1)
                    ink.SetOpacity((float)this.AnnotationSettings.Ink.Opacity!);
                if (ink.BorderWidth == -1)
                    ink.SetThickness((float)this.AnnotationSettings.Ink.BorderWidth!);
                if (ink.Color == Colors.Transparent)
                    ink.SetColor((Color)this.AnnotationSettings.Ink.Color!);
            }
            else if (annotation is PolylineAnnotation polyline)
            {
                if (polyline.Opacity == -1)
                    polyline.SetOpacity((float)this.AnnotationSettings.Polyline.Opacity!);
                if (polyline.BorderWidth == -1)
                    polyline.SetThickness((float)this.AnnotationSettings.Polyline.BorderWidth!);
                if (polyline.Color == Colors.Transparent)
                    polyline.SetColor((Color)this.AnnotationSettings.Polyline.Color!);
            }
            else if (annotation is PolygonAnnotation polygon)
            {
                if (polygon.Opacity == -1)
                    polygon.SetOpacity((float)this.AnnotationSettings.Polygon.Opacity!);
                if (polygon.BorderWidth == -1)
                    polygon.SetThickness((float)this.AnnotationSettings.Polygon.BorderWidth!);
                if (polygon.Color == Colors.Transparent)
                    polygon.SetColor((Color)this.AnnotationSettings.Polygon.Color!);
                if (polygon.FillColor == Colors.Transparent)
                    polygon.SetFillColor((Color)this.AnnotationSettings.Polygon.FillColor!);
            }
            else if (annotation is StampAnnotation stamp)
            {
                if (stamp.Opacity == -1)
                    stamp.SetOpacity((float)this.AnnotationSettings.Stamp.Opacity!);
            }
            else if (annotation is HighlightAnnotation highlight)
            {
                if (highlight.Opacity == -1)
                    highlight.SetOpacity((float)this.AnnotationSettings.Highlight.Opacity!);
                if (highlight.Color == Colors.Transparent)
                    highlight.SetColor((Color)this.AnnotationSettings.Highlight.Color!);
            }
            else if (annotation is UnderlineAnnotation underline)
            {
                if (underline.Opacity == -1)
                    underline.SetOpacity((float)this.AnnotationSettings.Underline.Opacity!);
                if (underline.Color == Colors.Transparent)
                    underline.SetColor((Color)this.AnnotationSettings.Underline.Color!);
            }
            else if (annotation is SquigglyAnnotation squiggly)
            {
                if (squiggly.Opacity == -1)
                    squiggly.SetOpacity((float)this.AnnotationSettings.Squiggly!.Opacity!);
                if (squiggly.Color == Colors.Transparent)
                    squiggly.SetColor((Color)this.AnnotationSettings.Squiggly.Color!);
            }
            else if (annotation is StrikeOutAnnotation strikeOut)
            {
                if (strikeOut.Opacity == -1)
                    strikeOut.SetOpacity((float)this.AnnotationSettings.StrikeOut.Opacity!);
                if (strikeOut.Color == Colors.Transparent)
                    strikeOut.SetColor((Color)this.AnnotationSettings.StrikeOut.Color!);
            }
            else if (annotation is StickyNoteAnnotation note)
            {
                if (note.Opacity == -1)
                    note.SetOpacity((float)this.AnnotationSettings.StickyNote.Opacity!);
                if (note.Color == Colors.Transparent)
                    note.SetColor((Color)this.AnnotationSettings.StickyNote.Color!);
            }
            else if (annotation is FreeTextAnnotation freeText)
            {
                if (freeText.Opacity == -1)
                    freeText.SetOpacity((float)this.AnnotationSettings.FreeText.Opacity!);
                if (freeText.Color == Colors.Transparent)
                    freeText.Color = (Color)this.AnnotationSettings.FreeText.Color!;
                if (freeText.FontSize == 0)
                    freeText.FontSize = (double)this.AnnotationSettings.FreeText.FontSize!;
                if (freeText.FillColor == Colors.Transparent)
                    freeText.SetFillColor((Color)this.AnnotationSettings.FreeText.FillColor!);
                if (freeText.BorderColor == Colors.Transparent)
                    freeText.BorderColor = (Color)this.AnnotationSettings.FreeText.BorderColor!;
                if (freeText.BorderWidth == 0)
                    freeText.BorderWidth = (float)this.AnnotationSettings.FreeText.BorderWidth!;
            }
        }

        /// <summary>
        /// A programmatic approach to remove an <see cref="Annotation"/>.
        /// </summary>
        /// <param name="annotation">The instance of the <see cref="Annotation"/> model.</param>
        public void RemoveAnnotation(Annotation annotation)
        {
            // A null or non-editable annotation is silently ignored. Otherwise the annotation is
            // deselected and removed, an undo step is recorded, AnnotationRemoved is raised and
            // the remove-all command is re-evaluated.
            if (annotation != null && this.AnnotationSettings.CanEdit(annotation))
            {
                this.RemoveAnnotationWithoutNotification(annotation);
                this.OnAnnotationRemoved(annotation);
                if (this.RemoveAllAnnotationsCommand is Command removeall)
                    removeall.ChangeCanExecute();
            }
        }

        private void RemoveErasedInkAnnotation(Annotation annotation)
        {
            // Removes and raises AnnotationRemoved without an undo step. It is used for fully
            // erased inks and by the erase command.
            this.RemoveAnnotationWithoutNotification(annotation);
            this.AnnotationRemoved?.Invoke(this, new AnnotationEventArgs(annotation));
        }

        private void RemoveAnnotationWithoutNotification(Annotation annotation)
        {
            // Deselects first, so SelectedAnnotation does not keep referring to a removed
            // annotation.
            if (annotation.IsSelected)
                this.DeselectAnnotation(annotation);
            DocumentView?.RemoveAnnotation(annotation);
        }

        private void AddAnnotationWithoutNotification(Annotation annotation)
        {
            // Without a document view, the annotation goes to BackupAnnotations. The view call
            // below is then skipped.
            if (this.DocumentView == null)
                this.BackupAnnotation(annotation);
            DocumentView?.AddAnnotation(annotation);
        }

        /// <summary>
        /// A programmatic approach to remove all the <see cref="Annotations"/> that present in the loaded document.
        /// </summary>
        public void RemoveAllAnnotations()
        {
            // Nothing happens while the settings are locked. Only editable annotations are
            // removed, each raising AnnotationRemoved, and the batch is recorded as one undo step.
            if (!this.AnnotationSettings.IsLocked)
            {
                var GetCollectionCountForRemoveAnnotation = new List<Annotation>();
                GetCollectionCountForRemoveAnnotation = this.Annotations.Where(annot => this.AnnotationSettings.CanEdit(annot)).ToList();
                if (GetCollectionCountForRemoveAnnotation.Count > 0)
                {
                    foreach (var annotation in GetCollectionCountForRemoveAnnotation)
                    {
                        this.RemoveAnnotationWithoutNotification(annotation);
                        this.AnnotationRemoved?.Invoke(this, new AnnotationEventArgs(annotation));
                    }

                    this.CheckChangeTrackerReady();
                    IChangeCommand removeAllAnnotationsCommand = new AnnotationAddRemoveCommand(GetCollectionCountForRemoveAnnotation, this.AddAnnotations, this.RemoveAnnotations);
                    changeTracker?.RegisterChange(removeAllAnnotationsCommand);
                }
            }
        }

        private void AddAnnotations(List<Annotation> annotations)
        {
            // Adds without events or per-item undo steps, then records the batch as one step.
            // Imports and undoing a remove-all use it.
            foreach (var annotation in annotations)
            {
                this.AddAnnotationWithoutNotification(annotation);
            }

            this.CheckChangeTrackerReady();
            IChangeCommand addAnnotationsCommand = new AnnotationAddRemoveCommand(annotations, this.RemoveAnnotations, this.AddAnnotations);
            changeTracker?.RegisterChange(addAnnotationsCommand);
        }

        private void RemoveAnnotations(List<Annotation> annotations)
        {
            // Each annotation goes through RemoveAnnotation, which records its own step and raises
            // AnnotationRemoved. A batch step is recorded after them. Nothing happens while the
            // settings are locked.
            if (!this.AnnotationSettings.IsLocked)
            {
                foreach (var annotation in annotations)
                {
                    this.RemoveAnnotation(annotation);
                }

                this.CheckChangeTrackerReady();
                IChangeCommand addAnnotationsCommand = new AnnotationAddRemoveCommand(annotations, this.AddAnnotations, this.RemoveAnnotations);
                changeTracker?.RegisterChange(addAnnotationsCommand);
            }
        }

        /// <summary>
        /// Set by the selection handlers and SelectAnnotation. It is cleared on deselection, on
        /// removal of the selected annotation and by ResetState.
        /// </summary>
        internal Annotation SelectedAnnotation { get; private set; }

        /// <summary>
        /// A programmatic approach to navigate to a specific annotation and to select that <see cref="Annotation"/>.
        /// </summary>
        /// <param name="annotation">Represents the instance of the <see cref="Annotation"/> model.</param>
        public void SelectAnnotation(Annotation annotation)
        {
            // Selecting the already selected annotation does nothing. Otherwise the previous
            // selection is deselected in the view, and the viewer moves to the annotation's page.
            // It then scrolls down by the annotation's top in client units minus the selection
            // margin. For example, BoundingBox Y 100 with multiplier 1.5 adds 150 minus the margin
            // to the current vertical offset.
            if (annotation != this.SelectedAnnotation)
            {
                if (this.SelectedAnnotation != null)
                {
                    DocumentView?.DeselectAnnotation(SelectedAnnotation);
                }

                GoToPage(annotation.PageNumber);
                double y = annotation.BoundingBox.Y * AnnotationConstants.PageSizeMultiplier - AnnotationConstants.SelectionBorderMargin;
                if (HorizontalOffset != null && VerticalOffset != null)
                    ScrollToOffset((double)HorizontalOffset, (double)VerticalOffset + y);
                DocumentView?.SelectAnnotation(annotation);
                SelectedAnnotation = annotation;
            }
        }

        internal void OnAnnotationSelected(Annotation annotation)
        {
            // Raises AnnotationSelected without changing SelectedAnnotation.
            this.AnnotationSelected?.Invoke(this, new AnnotationEventArgs(annotation));
        }

        /// <summary>
        /// A programmatic approach to deselect a selected Annotation.
        /// </summary>
        /// <param name="annotation">Represents the instance of the <see cref="Annotation"/> model</param>
        public void DeselectAnnotation(Annotation annotation)
        {
            // The view is always told. SelectedAnnotation is cleared only when it is the same
            // instance, so deselecting another annotation keeps the current selection.
            DocumentView?.DeselectAnnotation(annotation);
            if (annotation == SelectedAnnotation)
                SelectedAnnotation = null!;
        }

        private void OnSelectionChanged(object? sender, EventArgs e)
        {
            if (m_textInfoManager == null)
                return;
            var manager = sender as TextInfoManager;
            if (manager != null)
            {
                // The arguments hold the selected text and the one-based page. Line bounds are
                // converted to PDF page rectangles only when TextSelectionChanged has a
                // subscriber.
                var args = new TextSelectionChangedEventArgs(manager.SelectedText.ToString()!, manager.CurrentSelectionPageNumber);
                if (TextSelectionChanged != null)
                {
                    var bounds = manager.SelectedTextLineBoundsInPixels;
                    if (bounds != null && bounds.Count > 0 && m_documentManager != null)
                    {
                        for (int i = 0; i < bounds.Count; i++)
                        {
                            args.SelectedTextLineBounds.Add(m_documentManager.ConvertClientPageRectToPdfPageRect(bounds[i], manager.CurrentSelectionPageNumber - 1));
                        }
                    }

                    TextSelectionChanged(this, args);
                }

                // In a text markup mode, the selection immediately becomes a markup annotation,
                // and Handled is set before the arguments reach the context menu.
                if (this.AnnotationMode == Maui.PdfViewer.AnnotationMode.Highlight)
                {
                    this.AddTextMarkupAnnotation(TextMarkupAnnotationType.Highlight);
                    args.Handled = true;
                }
                else if (AnnotationMode == Maui.PdfViewer.AnnotationMode.Underline)
                {
                    this.AddTextMarkupAnnotation(TextMarkupAnnotationType.Underline);
                    args.Handled = true;
                }
                else if (AnnotationMode == Maui.PdfViewer.AnnotationMode.StrikeOut)
                {
                    this.AddTextMarkupAnnotation(TextMarkupAnnotationType.StrikeOut);
                    args.Handled = true;
                }
                else if (AnnotationMode == Maui.PdfViewer.AnnotationMode.Squiggly)
                {
                    this.AddTextMarkupAnnotation(TextMarkupAnnotationType.Squiggly);
                    args.Handled = true;
                }

                // The context menu gets the viewer's flow direction before it is shown with the
                // selection arguments.
                DocumentView?.SetFlowDirection(this.FlowDirection);
                DocumentView?.ShowContextMenu(args);
            }
        }

        /// <summary>
        /// Navigates to the first page.
        /// </summary>
        public void GoToFirstPage()
        {
            GoToPage(1);
        }

        /// <summary>
        /// Navigates to the last page.
        /// </summary>
        public void GoToLastPage()
        {
            // Navigates to PageCount. GoToPage queues the request while no document is loaded.
            GoToPage(PageCount);
        }

        /// <summary>
        /// Navigates to the previous page.
        /// </summary>
        public void GoToPreviousPage()
        {
            // Moves relative to the current PageNumber with no bounds check here. The command
            // versions are guarded by their CanExecute predicates.
            GoToPage(PageNumber - 1);
        }

        /// <summary>
        /// Navigates to the next page.
        /// </summary>
        public void GoToNextPage()
        {
            GoToPage(PageNumber + 1);
        }

        /// <summary>
        /// Save the annotated loaded document to the provided stream.
        /// </summary>
        /// <param name="outputStream">Output stream where annotated document will be saved.</param>
        public void SaveDocument(Stream outputStream)
        {
            // Nothing is written when no annotations loader exists.
            annotationsLoader?.Save(outputStream, default);
        }

        /// <summary>
        /// Save the annotated loaded document to the provided stream asynchronously.
        /// </summary>
        /// <param name="outputStream">Output stream where annotated document will be saved.</param>
        /// <param name="cancellationToken">A cancellation token to mark the save document process as cancelled.</param>
        /// <returns>
        /// Return Task object which will be completed after the save document process completed.
        /// </returns>
        public async Task SaveDocumentAsync(Stream outputStream, CancellationToken cancellationToken = default)
        {
            // Runs the same save on a pool thread, passing the cancellation token through.
            await Task.Run(() => annotationsLoader?.Save(outputStream, cancellationToken));
        }

        /// <summary>
        /// Import the annotations from the stream asynchronously. Supported annotations are
        /// <list>
        /// <item>Drawing annotations (line, rectangle, circle, ink)</item>
        /// <item>Stamp annotations</item>
        /// <item>Shape annotations</item>
        /// <item>Hyperlink annotations</item>
        /// </list>
        /// </summary>
        /// <param name="annotationDataStream">Stream holding the serialized annotation data.</param>
        /// <param name="annotationDataFormat">used to specify the file format for exporting annotations.</param>
        /// <param name="cancellationToken">A cancellation token to mark the operation as cancelled.</param>
        /// <returns>
        /// Return Task object which will be completed after operation completed.
        /// </returns>
        public async Task ImportAnnotationsAsync(Stream annotationDataStream, AnnotationDataFormat annotationDataFormat, CancellationToken cancellationToken = default)
        {
            await Task.Run(() =>
            {
                // Runs on a pool thread. The imported annotations are added as one batch through
                // AddAnnotations, so no AnnotationAdded events are raised, and the batch is
                // skipped when cancellation was requested.
                var importedAnnotations = annotationsLoader?.ImportAndGetAnnotations(annotationDataStream, annotationDataFormat, cancellationToken);
                if (importedAnnotations != null && importedAnnotations.Any() && !cancellationToken.IsCancellationRequested)
                    this.AddAnnotations(importedAnnotations);
            });
        }

        /// <summary>
        /// Exports the annotations from PDF viewer to stream.
        /// </summary>
        /// <param name="stream">Output stream where annotations data will be exported.</param>
        /// <param name="dataFormat">The format to import or export the data.</param>
        /// <param name="annotations">The list of annotations that needs to be exported. The default value is all annotations present in the document.</param>
        public void ExportAnnotations(Stream stream, AnnotationDataFormat dataFormat, List<Annotation>? annotations = null)
        {
            // Uses CancellationToken.None, so the synchronous export cannot be cancelled.
            annotationsLoader?.ExportAnnotations(stream, dataFormat, CancellationToken.None, annotations);
        }

        /// <summary>
        /// Exports the annotations from PDF viewer to stream asynchronously.
        /// </summary>
        /// <param name="stream">Output stream where annotations data will be exported.</param>
        /// <param name="dataFormat">The format to import or export the data.</param>
        /// <param name="annotations">The list of annotations that needs to be exported. The default value is all annotations present in the document.</param>
        /// <param name="cancellationToken">A cancellation token to mark the export annotations process as cancelled.</param>
        /// <returns>
        /// Return Task object which will be completed after the export annotations completed.
        /// </returns>
        public async Task ExportAnnotationsAsync(Stream stream, AnnotationDataFormat dataFormat, List<Annotation>? annotations = null, CancellationToken cancellationToken = default)
        {
            await Task.Run(() => annotationsLoader?.ExportAnnotations(stream, dataFormat, cancellationToken, annotations));
        }

        /// <summary>
        /// Exports the form data present in the PDF viewer to stream.
        /// </summary>
        /// <param name="stream">Output stream where form data will be exported.</param>
        /// <param name="dataFormat">The format to import or export the data.</param>
        public void ExportFormData(Stream stream, DataFormat dataFormat)
        {
            annotationsLoader?.ExportFormData(stream, dataFormat, CancellationToken.None);
        }

        /// <summary>
        /// Exports the form data present in the PDF viewer to stream asynchronously.
        /// </summary>
        /// <param name="stream">Output stream where form data will be exported.</param>
        /// <param name="dataFormat">The format to import or export the data.</param>
        /// <param name="cancellationToken">A cancellation token to mark the export form data process as cancelled.</param>
        /// <returns>
        /// Return Task object which will be completed after the export form data completed.
        /// </returns>
        public async Task ExportFormDataAsync(Stream stream, DataFormat dataFormat, CancellationToken cancellationToken = default)
        {
            await Task.Run(() => annotationsLoader?.ExportFormData(stream, dataFormat, cancellationToken));
        }

        /// <summary>
        /// Imports the annotations to PDF viewer from stream.
        /// </summary>
        /// <param name="stream">Stream holding the serialized annotation data.</param>
        /// <param name="annotationDataFormat">used to specify the file format for exporting annotations.</param>
        public void ImportAnnotations(Stream stream, AnnotationDataFormat annotationDataFormat)
        {
            // The synchronous import adds the annotations as one undo step, without
            // AnnotationAdded events.
            var importedAnnotations = annotationsLoader?.ImportAndGetAnnotations(stream, annotationDataFormat, CancellationToken.None);
            if (importedAnnotations != null && importedAnnotations.Any())
                this.AddAnnotations(importedAnnotations);
        }

        /// <summary>
        /// Imports the form data to PDF viewer stream.
        /// </summary>
        /// <param name="stream">Stream holding the serialized form data.</param>
        /// <param name="dataFormat">The format to import or export the data.</param>
        /// <param name="continueImportOnError">Indicates whether the process will continue or not if errors occurred while processeing import the form data. The default value is false.</param>
        public void ImportFormData(Stream stream, DataFormat dataFormat, bool continueImportOnError = false)
        {
            // Forwards with CancellationToken.None.
            this.ImportFormData(stream, dataFormat, continueImportOnError, CancellationToken.None);
        }

        private void ImportFormData(Stream stream, DataFormat dataFormat, bool continueImportOnError, CancellationToken cancellationToken)
        {
            // Does nothing when the document has no form fields. The values of all non-signature
            // fields are captured before and after the import and recorded as a single undo step,
            // even when the import changed nothing.
            if (this.FormFields.Any())
            {
                var oldValues = new List<FormFieldChangeRecord>();

                foreach (FormField field in this.FormFields)
                {
                    object? oldValue = this.GetFormFieldValue(field);
                    if (field is not SignatureFormField)
                    {
                        var formFieldChangeRecord = new FormFieldChangeRecord(field) { OldValue = oldValue };
                        oldValues.Add(formFieldChangeRecord);
                    }
                }

                annotationsLoader?.ImportFormData(stream, dataFormat, continueImportOnError, cancellationToken);

                foreach (var formField in oldValues)
                    formField.NewValue = this.GetFormFieldValue(formField.FormField);

                this.CheckChangeTrackerReady();
                FormFieldEditCommand command = new FormFieldEditCommand(oldValues);
                changeTracker!.RegisterChange(command);
            }
        }

        /// <summary>
        /// Imports the form data to PDF viewer stream asynchronously.
        /// </summary>
        /// <param name="stream">Stream holding the serialized form data.</param>
        /// <param name="dataFormat">The format to import or export the data.</param>
        /// <param name="continueImportOnError">Indicates whether the process will continue or not if errors occurred while processeing import the form data. The default value is false.</param>
        /// <param name="cancellationToken">A cancellation token to mark the import form data process as cancelled.</param>
        /// <returns>
        /// Return Task object which will be completed after the import form data completed.
        /// </returns>
        public async Task ImportFormDataAsync(Stream stream, DataFormat dataFormat, bool continueImportOnError = false, CancellationToken cancellationToken = default)
        {
            // Runs the form-data import, including its undo recording, on a pool thread.
            await Task.Run(() => { ImportFormData(stream, dataFormat, continueImportOnError, cancellationToken); });
        }

        /// <summary>
        /// Unloads currently loaded document asynchronously.
        /// </summary>
        /// <returns>
        /// Return Task object which will be completed after document loading completed.
        /// </returns>
        public async Task UnloadDocumentAsync()
        {
            // Runs Unload on a pool thread. Unload dispatches its own view teardown.
            await Task.Run(() => Unload());
        }

        /// <summary>
        /// Loads the document asynchronously from the provided <see cref="Stream"/>.
        /// </summary>
        /// <param name="documentStream">Stream containing PDF data.</param>
        /// <param name="password">Password for encrypted PDF.</param>
        /// <param name="flattenOptions">Indicates Flatten options.</param>
        /// <param name="cancellationTokenSource">A token to cancel load document.</param>
        /// <returns>
        /// Return Task object which will be completed after document loading completed.
        /// </returns>
        public async Task LoadDocumentAsync(Stream documentStream, string? password = null, FlattenOptions? flattenOptions = FlattenOptions.None, CancellationTokenSource? cancellationTokenSource = null)
        {
            // Before the control has loaded, the inputs are stored with the async flag set and the
            // task completes at once. Otherwise the running load's token is cancelled, the given
            // or a new token source becomes current, and the synchronous LoadDocument runs on a
            // pool thread.
            if (m_isControlLoaded)
            {
                CancelCurrentProgress();
                m_cancellationTokenSource = cancellationTokenSource != null ? cancellationTokenSource : new CancellationTokenSource();
                await Task.Run(() => LoadDocument(documentStream, password, flattenOptions));
            }
            else
            {
                BackupLoadInputs(documentStream, password, flattenOptions, cancellationTokenSource, true);
            }
        }

        /// <summary>
        /// Loads the document from provided <see cref="MemoryStream"/>.
        /// </summary>
        /// <param name="documentStream">Stream containing PDF data.</param>
        /// <param name="password">Password for encrypted PDF.</param>
        /// <param name="flattenOptions">Indicates Flatten options.</param>
        public void LoadDocument(Stream documentStream, string? password = null, FlattenOptions? flattenOptions = FlattenOptions.None)
        {
            // The busy indicator is shown even when the inputs are only stored. Load completion or
            // failure hides it. Once the control has loaded, CheckReadyToLoad prepares managers
            // and views, and the document manager parses with the scroll view's screen space.
            LoadingIndicator?.CanShowBusy(true);
            if (m_isControlLoaded)
            {
                CheckReadyToLoad(password);
                m_documentManager?.LoadNewDocument(documentStream, password, flattenOptions, ScrollView?.GetScreenSpace());
            }
            else
            {
                BackupLoadInputs(documentStream, password, flattenOptions);
            }
        }

        /// <summary>
        /// Loads the document asynchronously from the provided <see cref="byte"/> array.
        /// </summary>
        /// <param name="documentBytes">Byte array containing PDF data.</param>
        /// <param name="password">Password for encrypted PDF.</param>
        /// <param name="flattenOptions">Indicates Flatten options.</param>
        /// <param name="cancellationTokenSource">A token to cancel load document</param>
        /// <returns>
        /// Return Task object which will be completed after document loading completed.
        /// </returns>
        public async Task LoadDocumentAsync(byte[] documentBytes, string? password = null, FlattenOptions? flattenOptions = FlattenOptions.None, CancellationTokenSource? cancellationTokenSource = null)
        {
            if (m_isControlLoaded)
            {
                // Same flow as the Stream overload, for a byte array.
                CancelCurrentProgress();
                m_cancellationTokenSource = cancellationTokenSource != null ? cancellationTokenSource : new CancellationTokenSource();
                await Task.Run(() => LoadDocument(documentBytes, password, flattenOptions));
            }
            else
            {
                BackupLoadInputs(documentBytes, password, flattenOptions, cancellationTokenSource, true);
            }
        }

        /// <summary>
        /// Loads the document from provided <see cref="byte"/> array.
        /// </summary>
        /// <param name="documentBytes">Byte array containing PDF data.</param>
        /// <param name="password">Password for encrypted PDF.</param>
        /// <param name="flattenOptions">Indicates Flatten options.</param>
        public void LoadDocument(byte[] documentBytes, string? password = null, FlattenOptions? flattenOptions = FlattenOptions.None)
        {
            // Same flow as the synchronous Stream overload, for a byte array.
            LoadingIndicator?.CanShowBusy(true);
            if (m_isControlLoaded)
            {
                CheckReadyToLoad(password);
                m_documentManager?.LoadNewDocument(documentBytes, password, flattenOptions, ScrollView?.GetScreenSpace());
            }
            else
            {
                BackupLoadInputs(documentBytes, password, flattenOptions);
            }
        }

        /// <summary>
        /// Represents how to clear the form data on pages.
        /// </summary>
        /// <param name="pageNumber">Clears the form data only on that particular page</param>
        public void ClearFormData(int pageNumber = 0)
        {
            // A page number from 1 to PageCount limits the reset to that page, while 0 or any
            // out-of-range value resets every field. All chosen fields are reset, but only
            // non-signature fields contribute before and after values to the single undo step.
            if (this.FormFields.Any())
            {
                var oldValues = new List<FormFieldChangeRecord>();
                var formFieldsToReset = this.FormFields.ToList();

                if (pageNumber > 0 && pageNumber <= this.PageCount)
                    formFieldsToReset = this.FormFields.Where(x => x.PageNumber == pageNumber).ToList();

                foreach (var formField in formFieldsToReset)
                {
                    var oldValue = this.GetFormFieldValue(formField);
                    formField.Reset();
                    object? newValue = this.GetFormFieldValue(formField);
                    if (formField is not SignatureFormField)
                    {
                        var formFieldChangeRecord = new FormFieldChangeRecord(formField, oldValue, newValue);
                        oldValues.Add(formFieldChangeRecord);
                    }
                }

                this.CheckChangeTrackerReady();
                FormFieldEditCommand command = new FormFieldEditCommand(oldValues);
                changeTracker!.RegisterChange(command);
            }
        }

        private object? GetFormFieldValue(FormField formField)
        {
            // A list box returns its SelectedItems collection. Unsupported field types, including
            // signatures, give null.
            if (formField is TextFormField textFormField) return textFormField.Text;
            else if (formField is CheckboxFormField checkboxFormField) return checkboxFormField.IsChecked;
            else if (formField is RadioButtonFormField radioButtonFormField) return radioButtonFormField.SelectedItem;
            else if (formField is ComboBoxFormField comboBoxFormField) return comboBoxFormField.SelectedItem;
            else if (formField is ListBoxFormField listBoxFormField) return listBoxFormField.SelectedItems;
            else return null;
        }

        /// <summary>
        /// Scrolls to a specific horizontal and vertical offset
        /// </summary>
        /// <param name="horizontalOffset">The value to scroll horizontally</param>
        /// <param name="verticalOffset">The value to scroll vertically</param>
        public void ScrollToOffset(double horizontalOffset, double verticalOffset)
        {
            // ScrollToAsync is not awaited. Before a load, the offset is queued for
            // ExecutePreloadRequests.
            if (m_isDocumentLoaded)
                ScrollView?.ScrollToAsync(horizontalOffset, verticalOffset, false);
            else
                m_scrollToRequest = new Point(horizontalOffset, verticalOffset);
        }

        /// <summary>
        /// Goto to the specified page.
        /// </summary>
        /// <param name="pageNumber">Page number to be navigated.</param>
        public void GoToPage(int pageNumber)
        {
            // Converts the one-based page number to the viewport manager's zero-based index.
            // Before a load, the request is queued.
            if (m_isDocumentLoaded)
            {
                m_viewportManager?.GoToPage(pageNumber - 1);
            }
            else
                m_goToPageRequest = pageNumber;
        }

        /// <summary>
        /// Goto to the specified outline element.
        /// </summary>
        /// <param name="outlineElement">The outline element to be navigated.</param>
        public void GoToOutlineElement(OutlineElement outlineElement)
        {
            // A null element is ignored. Navigation goes through ScrollToLocation with the
            // element's page index and destination.
            if (outlineElement != null)
            {
                int index = outlineElement.PageIndex;
                PointF location = new PointF(outlineElement.Destination.X, outlineElement.Destination.Y);
                this.ScrollToLocation(index, location);
            }
        }

        internal void ScrollToLocation(int pageIndex, PointF destination)
        {
            // Page bounds are unzoomed client units scaled by the zoom, and the destination is in
            // PDF page units scaled by multiplier times zoom. For example, top 2000, left 20, zoom
            // 1.5, multiplier 1.25 and destination (40,80) give a scroll to (105,3150).
            if (this.m_documentManager != null && this.m_documentManager.PagesBoundsInfo != null)
            {
                int index = pageIndex;
                double pageTop = this.m_documentManager.PagesBoundsInfo[index].Top * this.ZoomFactor; // top
                double pageLeft = this.m_documentManager.PagesBoundsInfo[index].Left * this.ZoomFactor; // left
                double x = destination.X * this.m_documentManager.PageSizeMultiplier * this.ZoomFactor;
                double y = destination.Y * this.m_documentManager.PageSizeMultiplier * this.ZoomFactor;
                ScrollToOffset(x + pageLeft, y + pageTop);
            }
        }

        private void ShowOutlineView()
        {
            // All dialogs are closed first. The first call after a load builds the outline view
            // from the bookmarks, and later calls re-add it with a cleared selection when it has
            // been detached. With no loaded document no outline is shown.
            this.CloseAllDialogs();
            if (this.OutlineView == null && this.m_isDocumentLoaded && this.m_documentManager != null && this.m_documentManager.LoadedDocument != null)
            {
                this.OutlineView = new OutlineView();
                if (this.FlowDirection == FlowDirection.RightToLeft)
                    this.OutlineView.FlowDirection = FlowDirection.RightToLeft;
                this.OutlineView.PopulateInitialBookmarks(this.m_documentManager.LoadedDocument.Bookmarks);
                this.OutlineView.OutlineListViewItemTapped += this.OutlineView_OutlineListViewItemTapped;
                this.Children.Add(this.OutlineView);
            }
            else if (this.OutlineView != null && this.OutlineView.Parent == null && this.m_isDocumentLoaded)
            {
                this.OutlineView.ClearSelection();
                this.Children.Add(this.OutlineView);
            }

            if (DocumentView != null)
                AutomationProperties.SetIsInAccessibleTree(DocumentView, false);
        }

        private void OutlineView_OutlineListViewItemTapped(object? sender, EventArgs e)
        {
            // The sender is the tapped item's BookmarkPaneBindingContext, which supplies the page
            // index and destination.
            if (sender != null && this.m_documentManager != null && this.m_documentManager.PagesBoundsInfo != null)
            {
                BookmarkPaneBindingContext context = (BookmarkPaneBindingContext)sender!;
                var index = context.PageIndex;
                PointF location = new PointF(context.Destination.X, context.Destination.Y);
                this.ScrollToLocation(index, location);
            }
        }

        internal void CopySelectedText()
        {
            // Copies the current text selection through the document view. Nothing happens without
            // a document view.
            DocumentView?.CopySelectedText();
        }

        private void CancelCurrentProgress()
        {
            // Cancels the current load's token and forgets it, so the next load starts with its
            // own.
            if (m_cancellationTokenSource != null)
            {
                m_cancellationTokenSource?.Cancel();
                m_cancellationTokenSource = null;
            }
        }

        internal void UnloadViews()
        {
            // The password dialog is not closed here, so OnPasswordRequested can unload and still
            // show it. The free-text editor's keyboard is hidden before its dialog closes, and the
            // scroll head is hidden last.
            ScrollView?.Unload();
            this.UpdateExtentDimensions();
            DocumentView?.Unload();
            CloseDialog(messageDialog);
            CloseDialog(hyperlinkDialog);
            CloseDialog(stickyNoteDialog);
            CloseDialog(comboBoxFormFieldListDialog);
            CloseDialog(listBoxFormFieldListDialog);
            CloseDialog(signatureFieldDialog);
            freeTextDialog?.FreeTextEditor?.HideKeyboard();
            CloseDialog(this.freeTextDialog!);
            UnloadOutlineView();
            this.ScrollHeadView?.CanShow(false);
        }

        private void CloseComboBoxListView()
        {
            // Closes an open combo box list through the document view.
            DocumentView?.CloseComboBoxListView();
        }

        internal void CloseAllDialogs()
        {
            // Closes the password dialog and every other dialog except the free-text dialog.
            CloseDialog(passwordDialog);
            CloseDialog(messageDialog);
            CloseDialog(hyperlinkDialog);
            CloseDialog(this.stickyNoteDialog);
            CloseDialog(comboBoxFormFieldListDialog);
            CloseDialog(listBoxFormFieldListDialog);
            CloseDialog(this.signatureFieldDialog);
        }

        internal void UnfocusFormFields()
        {
            // Closes any combo box list, then removes focus from all form fields.
            CloseComboBoxListView();
            DocumentView?.UnfocusFormFields();
        }

        private void UnloadOutlineView()
        {
            // Clearing the cached outline makes DocumentOutline rebuild it for the next document.
            this.documentOutline?.Clear();
            if (this.OutlineView != null)
            {
                this.OutlineView.Unload();
            }
        }

        /// <summary>
        /// Unload the currently loaded document
        /// </summary>
        public void UnloadDocument()
        {
            // Unloads, then resets the password dialog on the UI thread so a later document starts
            // with an empty field.
            Unload();
            DispatcherUtils.Dispatch(this, () =>
            {
                passwordDialog?.Reset();
            });
        }

        internal void ResetState()
        {
            // Clears the undo history. Setting AnnotationMode to None runs
            // OnAnnotationModeChanged, which also removes an eraser pointer.
            CloseComboBoxListView();
            changeTracker?.ClearStacks();
            SelectedAnnotation = null!;
            AnnotationMode = Maui.PdfViewer.AnnotationMode.None;
        }

        internal void Unload()
        {
            // The loaded flag is cleared before resources are released, so ZoomTo, GoToPage and
            // ScrollToOffset queue instead of acting. The search manager is discarded, and the
            // view teardown and DocumentUnloaded are dispatched to the UI thread.
            ResetState();
            m_isDocumentLoaded = false;
            UnloadDocumentResources();
            m_textSearchManager?.Clear();
            m_textSearchManager = null;

            DispatcherUtils.Dispatch(this, () =>
            {
                UnloadViews();
                DocumentUnloaded?.Invoke(this, EventArgs.Empty);
            });
        }

        void ITouchListener.OnTouch(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {
            // Active only while the eraser pointer exists, that is, in InkEraser mode.
            if (eraserPointer != null)
            {
                switch (e.Action)
                {
                    case PointerActions.Pressed:
                        // A press marks the scroll view as scrolling for the rest of the stroke
                        // and copies the touched page's inks into BackUpAnnotations. It then
                        // erases points near the touch, within the eraser thickness, from every
                        // ink on that page whose bounds contain the touch point.
                        eraserPressed = true;
                        if (eraserPointer != null)
                        {
                            ScrollView.IsScrolling = true;

                            var pageNumber = ConversionUtil.GetPageNumberFromClientPoint(e.TouchPoint, m_viewportManager);

                            var InkAnnotations = Annotations.Where(x => x is InkAnnotation && x.PageNumber == pageNumber).ToList();
                            foreach (InkAnnotation inkAnnotation in InkAnnotations)
                            {
                                InkAnnotation copyInkAnnotation = new InkAnnotation(inkAnnotation.PointsCollection, pageNumber);
                                this.BackUpAnnotations.Add(copyInkAnnotation);
                            }

                            var pagePoint = ConversionUtil.ConvertClientPointToPagePoint(e.TouchPoint, pageNumber, ScrollView!.ContentSize, this.DocumentView!.Height, m_viewportManager, m_documentManager.PageSizeMultiplier);
                            var AnnotationsAtPoint = Annotations.Where(x => x is InkAnnotation && x.PageNumber == pageNumber && ((InkAnnotation)x).Bounds.Contains(pagePoint)).ToList();

                            if (AnnotationsAtPoint.Count > 0)
                            {
                                foreach (var annotation in AnnotationsAtPoint)
                                {
                                    if (annotation is InkAnnotation inkAnnotation)
                                    {
                                        DocumentView?.EraseInkPoints(annotation, pagePoint, eraserPointer.Thickness);
                                    }
                                }
                            }
                        }

                        break;

                    case PointerActions.Moved:
                        // The pointer is hidden while the touch is within a quarter of its height
                        // from the top edge.
                        if (e.TouchPoint.Y < eraserPointer.Bounds.Height / 4)
                        {
                            eraserPointer.IsVisible = false;
                        }
                        else
                        {
                            eraserPointer.IsVisible = true;
                        }

                        // Centres the pointer on the touch. For example, thickness 20 at (100,200)
                        // gives bounds (90,190,20,20).
                        float X = (float)e.TouchPoint.X - (this.AnnotationSettings.InkEraser.Thickness / 2);
                        float Y = (float)e.TouchPoint.Y - (this.AnnotationSettings.InkEraser.Thickness / 2);
                        float width = this.AnnotationSettings.InkEraser.Thickness;
                        float height = this.AnnotationSettings.InkEraser.Thickness;
                        AbsoluteLayout.SetLayoutBounds(eraserPointer, new RectF(X, Y, width, height));

                        // Erasing continues only while pressed, and LastTouchPoint records the
                        // latest point where ink was erased.
                        if (eraserPressed)
                        {
                            var pageNumber = ConversionUtil.GetPageNumberFromClientPoint(e.TouchPoint, m_viewportManager);

                            var pagePoint = ConversionUtil.ConvertClientPointToPagePoint(e.TouchPoint, pageNumber, ScrollView!.ContentSize, this.DocumentView!.Height, m_viewportManager, m_documentManager.PageSizeMultiplier);
                            var AnnotationsAtPoint = Annotations.Where(x => x is InkAnnotation && x.PageNumber == pageNumber && ((InkAnnotation)x).Bounds.Contains(pagePoint)).ToList();

                            if (AnnotationsAtPoint.Count > 0)
                            {
                                foreach (var annotation in AnnotationsAtPoint)
                                {
                                    if (annotation is InkAnnotation inkAnnotation)
                                    {
                                        DocumentView?.EraseInkPoints(annotation, pagePoint, eraserPointer.Thickness);
                                        LastTouchPoint = e.TouchPoint;
                                    }
                                }
                            }
                        }

                        break;

                    case PointerActions.Released:
                        // Release ends erasing and lets the scroll view scroll again.
                        eraserPressed = false;
                        if (ScrollView != null)
                            ScrollView.IsScrolling = false;
                        break;
                }
            }
        }
    }
}
