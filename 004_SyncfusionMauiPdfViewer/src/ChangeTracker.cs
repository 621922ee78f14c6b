using System.ComponentModel;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>Undo and redo stacks of the changes made in the viewer.</summary>
    internal class ChangeTracker : INotifyPropertyChanged
    {
        /// <summary>
        /// Commands are pushed when made or redone and popped by undo, so the newest change is
        /// undone first.
        /// </summary>
        private readonly Stack<IChangeCommand> undoStack = new Stack<IChangeCommand>();
        private readonly Stack<IChangeCommand> redoStack = new Stack<IChangeCommand>();
        private bool isUndoRedoInProgress;

        public event PropertyChangedEventHandler? PropertyChanged;

        internal bool CanUndo => undoStack.Count > 0;

        internal bool CanRedo => redoStack.Count > 0;

        /// <summary>True while undo/redo replays a form change, so the replay is not recorded again.</summary>
        internal bool IsBulkFormChangeInProgress { get; private set; }

        internal void RegisterChange(IChangeCommand command)
        {
            // A change reported while a command is being replayed comes from the replay itself.
            // Recording it would push a duplicate and clear the redo stack.
            if (isUndoRedoInProgress)
                return;
            undoStack.Push(command);
            // A new change drops the redo history, because those commands were recorded against a
            // state that no longer exists.
            redoStack.Clear();
            Notify();
        }

        internal void Undo() => Replay(undoStack, redoStack, c => c.Undo());

        internal void Redo() => Replay(redoStack, undoStack, c => c.Redo());

        internal void ClearStacks()
        {
            undoStack.Clear();
            redoStack.Clear();
            Notify();
        }

        /// <summary>
        /// Moves one command from one stack to the other: undo pops from undo and pushes onto redo,
        /// redo does the reverse. Does nothing when the source stack is empty.
        /// </summary>
        private void Replay(Stack<IChangeCommand> from, Stack<IChangeCommand> to, Action<IChangeCommand> action)
        {
            if (from.Count == 0)
                return;
            var command = from.Pop();
            isUndoRedoInProgress = true;
            // Set before the action runs, so listeners reacting to the replayed form edit can see
            // it.
            IsBulkFormChangeInProgress = command is FormFieldEditCommand;
            try
            {
                action(command);
            }
            finally
            {
                // The flags are cleared even when the action throws, so later changes are recorded
                // again.
                isUndoRedoInProgress = false;
                IsBulkFormChangeInProgress = false;
            }
            to.Push(command);
            Notify();
        }

        private void Notify()
        {
            // Both properties are raised every time, because every path here can change either
            // count.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CanUndo)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CanRedo)));
        }
    }

    /// <summary>Adding or removing annotations: undo runs the one action, redo the other.</summary>
    internal class AnnotationAddRemoveCommand : IChangeCommand
    {
        private readonly Action undo;
        private readonly Action redo;

        internal AnnotationAddRemoveCommand(Annotation annotation, Action<Annotation> undoAction, Action<Annotation> redoAction)
        {
            undo = () => undoAction(annotation);
            redo = () => redoAction(annotation);
        }

        internal AnnotationAddRemoveCommand(List<Annotation> annotations, Action<List<Annotation>> undoAction, Action<List<Annotation>> redoAction)
        {
            // The list is copied once here and again on each replay. Later edits to the caller's
            // list, or to the list an action receives, do not change what the command replays.
            var copy = annotations.ToList();
            undo = () => undoAction(copy.ToList());
            redo = () => redoAction(copy.ToList());
        }

        public void Undo() => undo();

        public void Redo() => redo();
    }

    /// <summary>One property change of an annotation, replayed through reflection on the property.</summary>
    internal class AnnotationEditCommand : IChangeCommand
    {
        private readonly Annotation annotation;
        private readonly string propertyName;
        private readonly object? oldValue;
        private readonly object? newValue;

        internal AnnotationEditCommand(Annotation annotation, string propertyName, object? oldValue, object? newValue)
        {
            this.annotation = annotation;
            this.propertyName = propertyName;
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        public void Undo() => Set(oldValue);

        public void Redo() => Set(newValue);

        private void Set(object? value)
        {
            // GetProperty without binding flags finds only public properties. GetSetMethod(true)
            // also returns a non-public setter. A missing property or setter makes the replay do
            // nothing.
            var property = annotation.GetType().GetProperty(propertyName);
            property?.GetSetMethod(true)?.Invoke(annotation, new[] { value });
        }
    }

    /// <summary>
    /// A batch of form field value changes. Undo applies each record's old value and redo its new
    /// value, in list order.
    /// </summary>
    internal class FormFieldEditCommand : IChangeCommand
    {
        private readonly List<FormFieldChangeRecord> records;

        internal FormFieldEditCommand(FormFieldChangeRecord record) { records = new List<FormFieldChangeRecord> { record }; }

        /// <summary>
        /// The caller's list is kept, not copied.
        /// </summary>
        internal FormFieldEditCommand(List<FormFieldChangeRecord> records) { this.records = records; }

        public void Undo() { foreach (var r in records) r.Apply(r.OldValue); }

        public void Redo() { foreach (var r in records) r.Apply(r.NewValue); }
    }

    /// <summary>Erasing ink: undo puts the old points back (re-adding removed strokes), redo the new ones.</summary>
    internal class InkErasedCommand : IChangeCommand
    {
        private readonly List<InkAnnotation> inks;
        private readonly List<List<List<float>>> oldValue;
        private readonly List<List<List<float>>> newValue;
        private readonly Action<Annotation> add;
        private readonly Action<Annotation> remove;

        internal InkErasedCommand(List<InkAnnotation> inks, List<List<List<float>>> oldValue, List<List<List<float>>> newValue, Action<Annotation> add, Action<Annotation> remove)
        {
            this.inks = inks;
            this.oldValue = oldValue;
            this.newValue = newValue;
            this.add = add;
            this.remove = remove;
        }

        public void Undo() => Apply(oldValue);

        public void Redo() => Apply(newValue);

        private void Apply(List<List<List<float>>> values)
        {
            // Each ink is removed first and added back only if it gets points. An ink with no
            // entry in the values, or an empty one, stays removed: with 3 inks and 2 entries, the
            // third is removed.
            for (int i = 0; i < inks.Count; i++)
            {
                var points = i < values.Count ? values[i] : new List<List<float>>();
                remove(inks[i]);
                if (points.Count > 0)
                {
                    inks[i].PointsCollection = points;
                    add(inks[i]);
                }
            }
        }
    }
}
