/*
 * Holds one note as a bindable item whose setters skip unchanged values and otherwise raise
 * PropertyChanged so bound views refresh. The string setters compare ordinally, so a change in
 * letter case alone still notifies. ExpandCollapseCommand switches between two states: collapsed,
 * with the icon at 180 and a 50-unit height, and expanded, with the icon at 0 and an auto height.
 * Because the command getter builds a new DelegateCommand on each read, the extra notice raised by
 * IsExpand makes bindings read a fresh instance.
 */
using System;
using Newtonsoft.Json;
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Prism.Commands;
using Prism.Mvvm;

namespace Fendavo.Mobile.Views.Dental
{
    public class NotesModel : BindableBase
    {
        private Guid? _id;
        public Guid? Id { 
            get => _id;
            set
            {
                // Nullable Guid equality treats two nulls as equal and null against a value as
                // unequal, so clearing a set Id still notifies.
                if (Id == value)
                    return;
                _id = value;
                RaisePropertyChanged(nameof(this.Id));
            }
        }
        private string _fileName;
        public string FileName
        {
            get { return this._fileName; }
            set
            {
                if (String.Equals(this._fileName, value, StringComparison.Ordinal))
                    return;
                this._fileName = value;
                this.RaisePropertyChanged(nameof(this.FileName));
            }
        }
        private string _fullName;
        public string FullName
        {
            get { return this._fullName; }
            set
            {
                if (String.Equals(this._fullName, value, StringComparison.Ordinal))
                    return;
                this._fullName = value;
                this.RaisePropertyChanged(nameof(this.FullName));
            }
        }
        private string _fileUri;
        public string FileUri
        {
            get { return this._fileUri; }
            set
            {
                if (String.Equals(this._fileUri, value, StringComparison.Ordinal))
                    return;
                this._fileUri = value;
                this.RaisePropertyChanged(nameof(this.FileUri));
            }
        }
        private bool _isVisible;
        public bool IsVisible
        {
            get { return this._isVisible; }
            set
            {
                if (this._isVisible == value)
                    return;
                this._isVisible = value;
                this.RaisePropertyChanged(nameof(this.IsVisible));
            }
        }
        private DateTime? _dateOfNote;
        public DateTime? DateOfNote
        {
            get => this._dateOfNote;
            set
            {
                // The lifted comparison compares ticks only and ignores DateTimeKind, so a change
                // of Kind alone raises no notice.
                if (DateOfNote == value)
                    return;
                this._dateOfNote = value;
                this.RaisePropertyChanged(nameof(this.DateOfNote));
            }
        }
        /// <summary>
        /// This text is stored apart from DateOfNote, and setting either one leaves the other as it
        /// was.
        /// </summary>
        private string _dateOfNoteStr;
        public string DateOfNoteStr
        {
            get => this._dateOfNoteStr;
            set
            {
                if (String.Equals(this._dateOfNoteStr, value, StringComparison.Ordinal))
                    return;
                this._dateOfNoteStr = value;
                this.RaisePropertyChanged(nameof(this.DateOfNoteStr));
            }
        }
        private string _note;
        public string Note
        {
            get { return this._note; }
            set
            {
                if (String.Equals(this._note, value, StringComparison.Ordinal))
                    return;
                this._note = value;
                this.RaisePropertyChanged(nameof(this.Note));
            }
        }
        /// <summary>
        /// The 50-unit start matches the collapsed branch of ExpandCollapseAction, as do
        /// IconRotation's 180 and IsExpand's default of false.
        /// </summary>
        private GridLength _areaheight = new GridLength(50);
        public GridLength AreaHeight
        {
            get { return _areaheight; }
            set
            {
                // SetProperty also compares before it assigns, so this check only avoids the call.
                if (_areaheight == value)
                    return;
                this.SetProperty(ref _areaheight, value);
            }
        }
        private bool _isexpand;
        public bool IsExpand
        {
            get => _isexpand;
            set
            {
                if (_isexpand == value)
                    return;
                this.SetProperty(ref _isexpand, value);
                this.RaisePropertyChanged(nameof(this.ExpandCollapseCommand));
            }
        }
        private int _iconrotation = 180;
        public int IconRotation
        {
            get => _iconrotation;
            set
            {
                if (_iconrotation == value)
                    return;
                this.SetProperty(ref _iconrotation, value);
            }
        }
        public ICommand ExpandCollapseCommand => new DelegateCommand(ExpandCollapseAction);
        private void ExpandCollapseAction()
        {
            // Each assignment raises its own notice. For example, from the start state (false,
            // 180, 50) one run gives true, 0, Auto, and a second run restores false, 180, 50.
            if (IsExpand)
            {
                IconRotation = 180;
                IsExpand = false;
                AreaHeight = new GridLength(50);
            }
            else
            {
                IconRotation = 0;
                IsExpand = true;
                // Auto lets the bound height follow the content instead of the fixed 50 units.
                AreaHeight = GridLength.Auto;
            }
        }
    }
}
