// Stand-in for the phone's platform services (MAUI Essentials), which plain net10.0 leaves unimplemented:
// preferences kept in a file, app and device facts of an Android phone, app folders, network, and the
// outside apps (browser, mail, launcher, share, dialer) that print what they would open. File and media
// pickers answer with the paths the user gives (Phone.NextFiles); none given means cancelled; a picked file opens
// from its path.
using System.Runtime.CompilerServices;
using System.Text.Json;
using HarmonyLib;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Networking;

namespace PhoneHost
{
    internal static class Essentials
    {
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetDefault")]
        private static extern void PreferencesSetDefault([UnsafeAccessorType("Microsoft.Maui.Storage.Preferences, Microsoft.Maui.Essentials")] object _, IPreferences implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetDefault")]
        private static extern void SecureStorageSetDefault([UnsafeAccessorType("Microsoft.Maui.Storage.SecureStorage, Microsoft.Maui.Essentials")] object _, ISecureStorage implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetCurrent")]
        private static extern void AppInfoSetCurrent([UnsafeAccessorType("Microsoft.Maui.ApplicationModel.AppInfo, Microsoft.Maui.Essentials")] object _, IAppInfo implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetCurrent")]
        private static extern void DeviceInfoSetCurrent([UnsafeAccessorType("Microsoft.Maui.Devices.DeviceInfo, Microsoft.Maui.Essentials")] object _, IDeviceInfo implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetCurrent")]
        private static extern void ConnectivitySetCurrent([UnsafeAccessorType("Microsoft.Maui.Networking.Connectivity, Microsoft.Maui.Essentials")] object _, IConnectivity implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetCurrent")]
        private static extern void FileSystemSetCurrent([UnsafeAccessorType("Microsoft.Maui.Storage.FileSystem, Microsoft.Maui.Essentials")] object _, IFileSystem implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetCustomImplementation")]
        private static extern void MainThreadSet([UnsafeAccessorType("Microsoft.Maui.ApplicationModel.MainThread, Microsoft.Maui.Essentials")] object _, Func<bool> isMainThread, Action<Action> beginInvokeOnMainThread);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetDefault")]
        private static extern void LauncherSetDefault([UnsafeAccessorType("Microsoft.Maui.ApplicationModel.Launcher, Microsoft.Maui.Essentials")] object _, ILauncher implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetDefault")]
        private static extern void BrowserSetDefault([UnsafeAccessorType("Microsoft.Maui.ApplicationModel.Browser, Microsoft.Maui.Essentials")] object _, IBrowser implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetDefault")]
        private static extern void EmailSetDefault([UnsafeAccessorType("Microsoft.Maui.ApplicationModel.Communication.Email, Microsoft.Maui.Essentials")] object _, IEmail implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetDefault")]
        private static extern void PhoneDialerSetDefault([UnsafeAccessorType("Microsoft.Maui.ApplicationModel.Communication.PhoneDialer, Microsoft.Maui.Essentials")] object _, IPhoneDialer implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetDefault")]
        private static extern void ShareSetDefault([UnsafeAccessorType("Microsoft.Maui.ApplicationModel.DataTransfer.Share, Microsoft.Maui.Essentials")] object _, IShare implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetDefault")]
        private static extern void FilePickerSetDefault([UnsafeAccessorType("Microsoft.Maui.Storage.FilePicker, Microsoft.Maui.Essentials")] object _, IFilePicker implementation);
        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetDefault")]
        private static extern void MediaPickerSetDefault([UnsafeAccessorType("Microsoft.Maui.Media.MediaPicker, Microsoft.Maui.Essentials")] object _, IMediaPicker implementation);

        public static void Install(Phone phone)
        {
            PreferencesSetDefault(null, new FilePreferences(phone.DataDirectory));
            SecureStorageSetDefault(null, new MemorySecureStorage());
            AppInfoSetCurrent(null, new PhoneAppInfo());
            DeviceInfoSetCurrent(null, new AndroidPhone());
            ConnectivitySetCurrent(null, phone.Network);
            FileSystemSetCurrent(null, new PhoneFileSystem(phone.DataDirectory));
            MainThreadSet(null, () => phone.IsUiThread, action => phone.Post(action));
            var outside = new OutsideApps(phone);
            LauncherSetDefault(null, outside);
            BrowserSetDefault(null, outside);
            EmailSetDefault(null, outside);
            PhoneDialerSetDefault(null, outside);
            ShareSetDefault(null, outside);
            DependencyService.RegisterSingleton<Microsoft.Maui.Controls.Internals.IFontNamedSizeService>(new AndroidFontSizes());
            var pickers = new Pickers(phone);
            FilePickerSetDefault(null, pickers);
            MediaPickerSetDefault(null, pickers);
            PickedFiles.Install();
        }
    }

    /// <summary>Opening a picked file (FileResult.OpenReadAsync): its platform part, FileBase.PlatformOpenReadAsync, throws on
    /// plain net10.0 and is internal, so it is patched (Harmony) to open the file's FullPath as the phone's file system does.</summary>
    internal static class PickedFiles
    {
        private static readonly Lazy<Harmony> patch = new(() =>
        {
            var harmony = new Harmony("PhoneHost.PickedFiles");
            harmony.Patch(AccessTools.Method(typeof(FileBase), "PlatformOpenReadAsync"), prefix: new HarmonyMethod(typeof(PickedFiles), nameof(OpenRead)));
            return harmony;
        });

        public static void Install()
        {
            // Seen to load on x86_64 (README); where it can't, only a picked file fails to open.
            try { _ = patch.Value; }
            catch (Exception ex) { Console.WriteLine($"[phone] picked files can't be opened here: {ex.Message}"); }
        }

        private static bool OpenRead(FileBase __instance, ref Task<Stream> __result)
        {
            __result = Task.FromResult<Stream>(File.OpenRead(__instance.FullPath));
            return false;
        }
    }

    /// <summary>The named font sizes of an Android phone, in device-independent units.</summary>
    internal class AndroidFontSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Body => 16,
            NamedSize.Header => 96,
            NamedSize.Title => 24,
            NamedSize.Subtitle => 16,
            NamedSize.Caption => 12,
            _ => 14,
        };
    }

    /// <summary>Preferences kept as one JSON file per shared name, so they last from one start to the next.</summary>
    internal class FilePreferences : IPreferences
    {
        private readonly string directory;
        private readonly object gate = new();

        public FilePreferences(string directory) => this.directory = directory;

        private string PathOf(string sharedName) => Path.Combine(directory, $"preferences.{sharedName ?? "default"}.json");

        private Dictionary<string, string> Load(string sharedName)
        {
            var path = PathOf(sharedName);
            return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new();
        }

        private void Save(string sharedName, Dictionary<string, string> values) => File.WriteAllText(PathOf(sharedName), JsonSerializer.Serialize(values));

        public bool ContainsKey(string key, string sharedName = null) { lock (gate) return Load(sharedName).ContainsKey(key); }

        public void Remove(string key, string sharedName = null)
        {
            lock (gate) { var values = Load(sharedName); values.Remove(key); Save(sharedName, values); }
        }

        public void Clear(string sharedName = null) { lock (gate) Save(sharedName, new()); }

        public void Set<T>(string key, T value, string sharedName = null)
        {
            lock (gate)
            {
                var values = Load(sharedName);
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = value is DateTime date ? date.ToBinary().ToString() : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                Save(sharedName, values);
            }
        }

        public T Get<T>(string key, T defaultValue, string sharedName = null)
        {
            lock (gate)
            {
                if (!Load(sharedName).TryGetValue(key, out var text))
                    return defaultValue;
                if (typeof(T) == typeof(DateTime))
                    return (T)(object)DateTime.FromBinary(long.Parse(text));
                if (typeof(T) == typeof(DateTimeOffset))
                    return (T)(object)DateTimeOffset.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                return (T)Convert.ChangeType(text, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// Secure storage is kept only in memory here, so unlike MAUI's SecureStorage nothing is
    /// encrypted and nothing survives a restart of the phone.
    /// </summary>
    internal class MemorySecureStorage : ISecureStorage
    {
        private readonly Dictionary<string, string> values = new();

        public Task<string> GetAsync(string key) => Task.FromResult(values.TryGetValue(key, out var value) ? value : null);
        public Task SetAsync(string key, string value) { values[key] = value; return Task.CompletedTask; }
        public bool Remove(string key) => values.Remove(key);
        public void RemoveAll() => values.Clear();
    }

    internal class PhoneAppInfo : IAppInfo
    {
        public string PackageName => "com.fendavo.mobile";
        public string Name => "Fendavo";
        public string VersionString => Version.ToString();
        public Version Version => new(1, 0, 0);
        public string BuildString => "1";
        public void ShowSettingsUI() => Console.WriteLine("[phone] opens the app's settings");
        public AppTheme RequestedTheme => AppTheme.Light;
        public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
        public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
    }

    internal class AndroidPhone : IDeviceInfo
    {
        public string Model => "Pixel";
        public string Manufacturer => "Google";
        public string Name => "Phone";
        public string VersionString => "14";
        public Version Version => new(14, 0);
        public DevicePlatform Platform => DevicePlatform.Android;
        public DeviceIdiom Idiom => DeviceIdiom.Phone;
        public DeviceType DeviceType => DeviceType.Virtual;
    }

    /// <summary>The phone's network: on the internet unless a test or the user turns it off.</summary>
    public class PhoneNetwork : IConnectivity
    {
        private NetworkAccess access = NetworkAccess.Internet;

        public IEnumerable<ConnectionProfile> ConnectionProfiles => access == NetworkAccess.Internet ? new[] { ConnectionProfile.WiFi } : Array.Empty<ConnectionProfile>();
        public NetworkAccess NetworkAccess => access;
        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public void Set(NetworkAccess networkAccess)
        {
            access = networkAccess;
            ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs(access, ConnectionProfiles));
        }
    }

    internal class PhoneFileSystem : IFileSystem
    {
        private readonly string root;

        public PhoneFileSystem(string root) => this.root = root;

        public string CacheDirectory => Directory.CreateDirectory(Path.Combine(root, "cache")).FullName;
        public string AppDataDirectory => Directory.CreateDirectory(Path.Combine(root, "data")).FullName;

        // The app package's raw files are shipped beside the program.
        private static string PackageFile(string filename) => Path.Combine(AppContext.BaseDirectory, "Resources", "Raw", filename);

        public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(PackageFile(filename)));
        public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(File.Exists(PackageFile(filename)));
    }

    /// <summary>Other apps of the phone: each request is printed and kept in Phone.Opened.</summary>
    internal class OutsideApps : ILauncher, IBrowser, IEmail, IPhoneDialer, IShare
    {
        private readonly Phone phone;

        public OutsideApps(Phone phone) => this.phone = phone;

        private Task<bool> Record(string what)
        {
            phone.Opened.Add(what);
            Console.WriteLine($"[phone] opens {what}");
            return Task.FromResult(true);
        }

        /// <summary>
        /// Every uri counts as openable and every request reports success, whereas the real
        /// Launcher answers false when no app on the device handles the uri.
        /// </summary>
        public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);
        public Task<bool> OpenAsync(Uri uri) => Record(uri.ToString());
        public Task<bool> OpenAsync(OpenFileRequest request) => Record(request.File?.FullPath);
        public Task<bool> TryOpenAsync(Uri uri) => Record(uri.ToString());
        public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options) => Record(uri.ToString());
        public bool IsComposeSupported => true;
        public Task ComposeAsync(EmailMessage message) => Record($"mailto:{string.Join(",", message?.To ?? new())}?subject={message?.Subject}");
        public bool IsSupported => true;
        public void Open(string number) => Record("tel:" + number);
        public Task RequestAsync(ShareTextRequest request) => Record($"share: {request.Text ?? request.Uri}");
        public Task RequestAsync(ShareFileRequest request) => Record($"share: {request.File?.FullPath}");
        public Task RequestAsync(ShareMultipleFilesRequest request) => Record($"share: {string.Join(", ", request.Files.Select(f => f.FullPath))}");
    }

    /// <summary>File and media pickers: the next path the user gave, or cancelled when none was given.</summary>
    internal class Pickers : IFilePicker, IMediaPicker
    {
        private readonly Phone phone;

        public Pickers(Phone phone) => this.phone = phone;

        private Task<FileResult> Next()
        {
            var path = phone.NextFiles.TryDequeue(out var next) ? next : null;
            return Task.FromResult(path == null ? null : new FileResult(path, ContentType(path)));
        }

        internal static string ContentType(string path) => Path.GetExtension(path).ToLowerInvariant() switch
        {
            ".pdf" => "application/pdf",
            ".png" => "image/png",
            ".jpg" or ".jpeg" => "image/jpeg",
            ".mp4" => "video/mp4",
            _ => "application/octet-stream",
        };

        /// <summary>
        /// PickOptions and MediaPickerOptions are ignored, so whatever path was given comes back,
        /// whereas the real pickers offer only files of the requested types.
        /// </summary>
        public async Task<FileResult> PickAsync(PickOptions options = null) => await Next();
        /// <summary>
        /// At most one file comes back per pick, where the real picker returns every file the user
        /// selected.
        /// </summary>
        public async Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null)
        {
            var file = await Next();
            return file == null ? Array.Empty<FileResult>() : new[] { file };
        }

        public bool IsCaptureSupported => true;
        public Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Next();
        public Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => Next();
        public Task<FileResult> PickVideoAsync(MediaPickerOptions options = null) => Next();
        public Task<FileResult> CaptureVideoAsync(MediaPickerOptions options = null) => Next();
        public async Task<List<FileResult>> PickPhotosAsync(MediaPickerOptions options = null) => (await PickMultipleAsync()).ToList();
        public async Task<List<FileResult>> PickVideosAsync(MediaPickerOptions options = null) => (await PickMultipleAsync()).ToList();
    }
}
