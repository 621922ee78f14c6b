/*
 * A reusable picker control lets the user choose a document, gallery image or camera photo, and
 * exposes the chosen file's bytes, name, extension, path, stream and display source as bindable
 * properties. Running ChangeFileCommand calls ChangeFile, which first makes sure storage read
 * permission is granted. It then shows a translated action sheet on the top page of the navigation
 * stack and passes the choice to the file picker service. It copies the returned details into the
 * properties. UserCanAct goes false once a choice is made and back to true when the pick ends, and
 * IsFilePicked is raised before the pick and dropped if nothing comes back. The image height
 * follows FilePickerHeight through FilePickerHeightRequest, which also runs when FileSource is
 * read and holds a value containing "http".
 */
using System.Windows.Input;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Fendavo.Mobile.Components;

public partial class CustomFilePicker : AbsoluteLayout
{
    private IFilePickerService _filePickerService;
    private INewFileService _newFileService;
    /// <summary>
    /// Builds the action sheet labels, and ChangeFile finds the user's choice by comparing the
    /// returned text with these same translations.
    /// </summary>
    private readonly ITranslator translator1;
    /// <summary>
    /// Plain backing field rather than a bindable property, starting as true, so the control is
    /// usable before any pick.
    /// </summary>
    bool userCanAct = true;
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string),
        typeof(CustomFilePicker), "Upload",
        BindingMode.TwoWay);

    public static readonly BindableProperty FileSourceProperty = BindableProperty.Create(nameof(FileSource), typeof(string),
        typeof(CustomFilePicker), "upload.png",
        BindingMode.TwoWay);
    
    public static readonly BindableProperty FilePathProperty = BindableProperty.Create(nameof(FilePath), typeof(string),
        typeof(string), "",BindingMode.TwoWay);

    public static readonly BindableProperty ErrorPlaceholderSourceProperty = BindableProperty.Create(nameof(ErrorPlaceholderSource),
        typeof(string), typeof(CustomFilePicker), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty LoadingPlaceholderSourceProperty =
        BindableProperty.Create(nameof(LoadingPlaceholderSource),
            typeof(string), typeof(CustomFilePicker), string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// OneWayToSource means values flow only from the control out to the bound source, so the view
    /// model receives FileBytes but never pushes it in.
    /// </summary>
    public static readonly BindableProperty FileBytesProperty = BindableProperty.Create(nameof(FileBytes), typeof(byte[]),
        typeof(CustomFilePicker), default(byte[]), BindingMode.OneWayToSource);
    
    public static readonly BindableProperty FileNameProperty = BindableProperty.Create(nameof(FileName), typeof(string),
        typeof(CustomFilePicker), null, BindingMode.OneWayToSource);
    
    public static readonly BindableProperty FileExtensionProperty = BindableProperty.Create(nameof(FileExtension), typeof(string),
        typeof(CustomFilePicker), null, BindingMode.OneWayToSource);

    /// <summary>
    /// The default of 200 reaches the image only when FilePickerHeightRequest runs, not when this
    /// property is set.
    /// </summary>
    public static readonly BindableProperty FilePickerHeightProperty = BindableProperty.Create(nameof(FilePickerHeight), typeof(double),
        typeof(CustomFilePicker), (double)200, BindingMode.TwoWay);
    
    public static readonly BindableProperty IsUploadedProperty = BindableProperty.Create(nameof(IsUploaded), typeof(bool),
        typeof(CustomFilePicker), default(bool), BindingMode.TwoWay);
    
    public static readonly BindableProperty StackColorProperty = BindableProperty.Create(nameof(StackColor), typeof(Color),
        typeof(CustomFilePicker), Color.FromArgb("#486062"), BindingMode.TwoWay);
    
     public static readonly BindableProperty IsFilePickedProperty = BindableProperty.Create(nameof(IsFilePicked), typeof(bool),
        typeof(CustomFilePicker), default(bool), BindingMode.TwoWay);
     
     public static readonly BindableProperty FileStreamProperty = BindableProperty.Create(nameof(FileStream), typeof(Stream),
         typeof(CustomFilePicker), default(Stream), BindingMode.TwoWay);
     

    public CustomFilePicker()
    {
        InitializeComponent();
        // The pick services are built directly here, while the translator comes from
        // App.RetrieveService.
        _filePickerService = new FilePickerService();
        _newFileService = new FileService();
        translator1 = App.RetrieveService<ITranslator>();
    }

    public ICommand ChangeFileCommand
    {
        // Each read builds a new Command around ChangeFile with no CanExecute delegate, so the
        // command itself reports it can always run.
        get => new Command(async () => await ChangeFile());
    }

    public bool UserCanAct
    {
        get => this.userCanAct;
        set
        {
            // The equality check stops PropertyChanged from firing when the value has not changed.
            if (this.userCanAct == value)
                return;

            this.userCanAct = value;
            OnPropertyChanged();
        }
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set
        {
            // Ordinal comparison counts a change of letter case as a real change.
            if (string.Equals(Title, value, StringComparison.Ordinal))
                return;

            SetValue(TitleProperty, value);
            OnPropertyChanged();
        }
    }

    public string FileSource
    {
        get
        {
           // Reading this property has a side effect on the image height, so bindings that re-read
           // it also resize the image.
           var showSource = (string)GetValue(FileSourceProperty);
           
           if(!String.IsNullOrEmpty(showSource) && showSource.Contains("http"))
             FilePickerHeightRequest();

           return showSource;
        } 
        set
        {
            if (string.Equals(FileSource, value, StringComparison.Ordinal))
                return;

            SetValue(FileSourceProperty, value);
            OnPropertyChanged();
        }
    }
    
    public string FilePath
    {
        get => (string)GetValue(FilePathProperty);
        set
        {
            if (string.Equals(FilePath, value, StringComparison.Ordinal))
                return;

            SetValue(FilePathProperty, value);
            OnPropertyChanged();
        }
    }

    public string ErrorPlaceholderSource
    {
        get => (string)GetValue(ErrorPlaceholderSourceProperty);
        set
        {
            if (string.Equals(ErrorPlaceholderSource, value, StringComparison.Ordinal))
                return;

            SetValue(ErrorPlaceholderSourceProperty, value);
            OnPropertyChanged();
        }
    }

    public string LoadingPlaceholderSource
    {
        get => (string)GetValue(LoadingPlaceholderSourceProperty);
        set
        {
            if (string.Equals(LoadingPlaceholderSource, value, StringComparison.Ordinal))
                return;

            SetValue(LoadingPlaceholderSourceProperty, value);
            OnPropertyChanged();
        }
    }

    public byte[] FileBytes
    {
        get => (byte[])GetValue(FileBytesProperty);
        set
        {
            // For arrays, object.Equals compares references, so a new array with the same bytes
            // still counts as a change.
            if (object.Equals(this.FileBytes, value))
                return;

            SetValue(FileBytesProperty, value);
            OnPropertyChanged();
        }
    }
    
    public string FileName
    {
        get => (string)GetValue(FileNameProperty);
        set
        {
            if (string.Equals(FileName, value, StringComparison.Ordinal))
                return;

            SetValue(FileNameProperty, value);
            OnPropertyChanged();
        }
    }

    public string FileExtension
    {
        get => (string)GetValue(FileExtensionProperty);
        set
        {
            if (string.Equals(FileExtension, value, StringComparison.Ordinal))
                return;

            SetValue(FileExtensionProperty, value);
            OnPropertyChanged();
        }
    }

    public double FilePickerHeight
    {
        get => (double)GetValue(FilePickerHeightProperty); 
        set
        {
            if (this.FilePickerHeight == value)
                return;
            
            SetValue(FilePickerHeightProperty, value);
            // Announcing FileSource makes bindings read it again, and that getter reapplies the
            // new height when the source is an http address.
            OnPropertyChanged("FileSource");
            OnPropertyChanged();
        }
    }
    
    public bool IsUploaded
    {
        get => (bool)GetValue(IsUploadedProperty); 
        set
        {
            if (this.IsUploaded == value)
                return;
            SetValue(IsUploadedProperty, value);
            OnPropertyChanged();
        }
    }

    public Color StackColor
    {
        get => (Color)GetValue(StackColorProperty);
        set
        {
            if (object.Equals(StackColor, value))
                return;

            SetValue(StackColorProperty, value);
            OnPropertyChanged();
        }
    }
    
    public bool IsFilePicked
    {
        get => (bool)GetValue(IsFilePickedProperty);
        set
        {
            if (this.IsFilePicked == value)
                return;

            SetValue(IsFilePickedProperty, value);
            OnPropertyChanged();
        }
    }
    
    public Stream FileStream
    {
        get => (Stream)GetValue(FileStreamProperty);
        set
        {
            if (object.Equals(FileStream, value))
                return;

            SetValue(FileStreamProperty, value);
            OnPropertyChanged();
        }
    }
    
    private async Task ChangeFile()
    {
        // The status is checked first so the prompt appears only when needed. If the request is
        // still refused, the method returns without changing any state.
        if (await Permissions.CheckStatusAsync<Permissions.StorageRead>() != PermissionStatus.Granted)
        {
            if (await Permissions.RequestAsync<Permissions.StorageRead>() != PermissionStatus.Granted)
            {
                return;
            }
        }
        
        // The sheet has an empty title, a translated Cancel button, no destructive button and
        // three options. It returns the text of the button that was tapped.
        var action = await Navigation.NavigationStack.LastOrDefault().DisplayActionSheet("", translator1.GetTranslation("Cancel"), null,
                                                                  translator1.GetTranslation("TakePhoto"),
                                                                  translator1.GetTranslation("SelectImage"),
                                                                  translator1.GetTranslation("SelectFile"));

        // Null, empty or the translated Cancel text all count as no choice; an earlier completed
        // pick is kept, otherwise FileBytes is cleared.
        if (string.IsNullOrEmpty(action) || action.Equals(translator1.GetTranslation("Cancel")))
        {
            if (!IsUploaded)
                FileBytes = null;
            UserCanAct = true;
            
            return;
        }

        // IsFilePicked is set before the pick starts, and UserCanAct blocks further actions until
        // one of the branches below sets it back to true.
        IsFilePicked = true;
        UserCanAct = false;
        
        // The document branch returns on its own, so the photo code below runs only for TakePhoto
        // or SelectImage.
        if (action == translator1.GetTranslation("SelectFile"))
        {
            var fileDetails = await _filePickerService.SelectDocument();
           
            if (fileDetails != null)
            {
                // The color is changed only on success. A null result leaves the earlier file's
                // properties untouched.
                StackColor = Color.Parse("#FFFF");
                 FileSource = fileDetails.FileSource;
                 FileBytes = fileDetails.FileBytes;
                 FileExtension = fileDetails.FileExtension;
                 FileName = fileDetails.FileName;
                 FilePath = fileDetails.Path;
                 FileStream = fileDetails.FileStream;
                
                 // The height is applied after FileSource changes, so the new image is sized to
                 // FilePickerHeight.
                 FilePickerHeightRequest();
                 
                 // IsUploaded is set last, so anything watching it sees the other file properties
                 // already filled in.
                 IsUploaded = true;
            }
            else
            {
               IsFilePicked = false;
            }
            UserCanAct = true;
            return;
        }

       // SelectImage maps to TypeEnum.Image. Any other remaining choice, which can only be
       // TakePhoto, maps to TypeEnum.Camera.
       var result = await _filePickerService.SelectPhoto(action == translator1.GetTranslation("SelectImage")
           ? FilePickerService.TypeEnum.Image
           : FilePickerService.TypeEnum.Camera);
       
        if (result != null)
        {
            StackColor = Color.Parse("#FFFF");
            FileSource = result.FileSource;
            FileBytes = result.FileBytes;
            FileExtension = result.FileExtension;
            FileName = result.FileName;
            FilePath = result.Path;
            FileStream = result.FileStream;
            
            FilePickerHeightRequest();
           
            IsUploaded = true;
        }
        else
        {
            // Only IsFilePicked is reset, so IsUploaded and the file data from an earlier
            // successful pick stay as they were.
            IsFilePicked = false;
        }

        // Runs after both a successful and an empty photo result, so the control is released
        // either way.
        UserCanAct = true;
    }
    
    /// <summary>
    /// cachedImage is the named image element, and its HeightRequest is set from the current
    /// FilePickerHeight each time this method is called.
    /// </summary>
    private void FilePickerHeightRequest()
    {
        cachedImage.HeightRequest = FilePickerHeight;
    }
}
