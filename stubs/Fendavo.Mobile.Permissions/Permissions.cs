// Stand-in for the phone's permission prompts. MAUI Essentials' Permissions throw on plain net10.0 and offer no way
// to put a platform behind them, so this class, in the app's own namespace, is what the app's
// `Permissions.RequestAsync<Permissions.Camera>()` and the like find first. It answers as the phone's user does:
// Answer decides (the phone stand-in or a test sets it); the user grants unless told otherwise.
using MauiPermissions = Microsoft.Maui.ApplicationModel.Permissions;

namespace Fendavo.Mobile
{
    public static class Permissions
    {
        public class StorageRead : MauiPermissions.StorageRead { }
        public class Camera : MauiPermissions.Camera { }
        public class Microphone : MauiPermissions.Microphone { }

        /// <summary>The user's answer to a permission the app asks for, by its type.</summary>
        public static Func<Type, PermissionStatus> Answer { get; set; } = _ => PermissionStatus.Granted;

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : MauiPermissions.BasePermission, new() =>
            Task.FromResult(Answer(typeof(TPermission)));

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : MauiPermissions.BasePermission, new() =>
            Task.FromResult(Answer(typeof(TPermission)));
    }
}
