using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>Default look of new annotations, one settings object per kind.</summary>
    public class AnnotationSettings
    {
        public string Author { get; set; } = string.Empty;

        public bool IsLocked { get; set; }

        public ShapeAnnotationSettings Square { get; } = new ShapeAnnotationSettings { Color = Colors.Red };
        public ShapeAnnotationSettings Circle { get; } = new ShapeAnnotationSettings { Color = Colors.Red };
        public ShapeAnnotationSettings Line { get; } = new ShapeAnnotationSettings { Color = Colors.Red };
        public ShapeAnnotationSettings Arrow { get; } = new ShapeAnnotationSettings { Color = Colors.Red };
        public ShapeAnnotationSettings Polygon { get; } = new ShapeAnnotationSettings { Color = Colors.Red };
        public ShapeAnnotationSettings Polyline { get; } = new ShapeAnnotationSettings { Color = Colors.Red };
        public InkAnnotationSettings Ink { get; } = new InkAnnotationSettings { Color = Colors.Black, BorderWidth = 2 };
        public InkEraserSettings InkEraser { get; } = new InkEraserSettings();
        public FreeTextAnnotationSettings FreeText { get; } = new FreeTextAnnotationSettings { Color = Colors.Black };
        public TextMarkupAnnotationSettings Highlight { get; } = new TextMarkupAnnotationSettings { Color = Colors.Yellow };
        public TextMarkupAnnotationSettings Underline { get; } = new TextMarkupAnnotationSettings { Color = Colors.Green };
        public TextMarkupAnnotationSettings StrikeOut { get; } = new TextMarkupAnnotationSettings { Color = Colors.Red };
        public TextMarkupAnnotationSettings Squiggly { get; } = new TextMarkupAnnotationSettings { Color = Colors.Orange };
        public StickyNoteAnnotationSettings StickyNote { get; } = new StickyNoteAnnotationSettings { Color = Colors.Yellow };
        public StampAnnotationSettings Stamp { get; } = new StampAnnotationSettings();
        public SelectorSettings Selector { get; } = new SelectorSettings();

        /// <summary>An annotation may be edited unless it or all annotations are locked.</summary>
        internal bool CanEdit(Annotation? annotation) => annotation != null && !IsLocked && !annotation.IsLocked;
    }

    public class AnnotationSettingsBase : INotifyPropertyChanged
    {
        private Color color = Colors.Black;
        private float opacity = 1;

        public event PropertyChangedEventHandler? PropertyChanged;

        public Color Color { get => color; set => Set(ref color, value); }

        public float Opacity { get => opacity; set => Set(ref opacity, value); }

        protected void Set<T>(ref T field, T value, [CallerMemberName] string name = "")
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    public class ShapeAnnotationSettings : AnnotationSettingsBase
    {
        private float borderWidth = 1;
        private Color fillColor = Colors.Transparent;

        public float BorderWidth { get => borderWidth; set => Set(ref borderWidth, value); }
        public Color FillColor { get => fillColor; set => Set(ref fillColor, value); }
        public Size MinimumSize { get; set; } = new Size(10, 10);
    }

    public class InkAnnotationSettings : ShapeAnnotationSettings
    {
        public bool AggregateInkStrokes { get; set; } = true;
    }

    public class InkEraserSettings : INotifyPropertyChanged
    {
        private int thickness = 20;

        public event PropertyChangedEventHandler? PropertyChanged;

        public int Thickness
        {
            get => thickness;
            set { if (thickness != value) { thickness = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Thickness))); } }
        }
    }

    public class FreeTextAnnotationSettings : ShapeAnnotationSettings
    {
        public double FontSize { get; set; } = 12;
        public Color BorderColor { get; set; } = Colors.Transparent;
    }

    public class TextMarkupAnnotationSettings : AnnotationSettingsBase { }

    public class StickyNoteAnnotationSettings : AnnotationSettingsBase { }

    public class StampAnnotationSettings : AnnotationSettingsBase
    {
        public Size MinimumSize { get; set; } = new Size(10, 10);
    }

    public class SelectorSettings
    {
        public Color Color { get; set; } = Color.FromArgb("#0078D4");
        public Color LockedColor { get; set; } = Colors.Gray;
    }

    internal static class AnnotationConstants
    {
        internal static readonly Color DefaultStrokeColor = Colors.Black;
        internal static readonly Color DefaultFillColor = Colors.Transparent;
        internal const float DefaultOpacity = 1;
        internal const float DefaultStrokeThickness = 1;
        internal static readonly Size DefaultMinimumSize = new Size(10, 10);
        internal static readonly Size DefaultMaximumSize = new Size(double.MaxValue, double.MaxValue);
        internal const int SelectionBorderMargin = 6;
        internal const float SelectionBorderThickness = 1;

        /// <summary>Layout units per PDF point of the loaded document (set by the document manager).</summary>
        internal static double PageSizeMultiplier { get; set; } = 1;

        /// <summary>Current zoom of the viewer.</summary>
        internal static double ZoomFactor { get; set; } = 1;
    }
}
