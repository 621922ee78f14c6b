// The phone: starts the app and takes the user's touches as commands, one a line (see README).
using Microsoft.Identity.Client;
using PhoneHost;

// The app's backend: the stand-in in this process, unless FENDAVO_SERVER_URL names one already.
await using var backend = Environment.GetEnvironmentVariable("FENDAVO_SERVER_URL") == null ? await Backend.BackendServer.StartAsync() : null;
if (backend != null)
    Environment.SetEnvironmentVariable("FENDAVO_SERVER_URL", backend.BaseUrl);
// Who signs in when the app asks (the second argument), unless the `account` command names another.
if (args.Length > 1)
    InteractiveSignIn.Next = () => new SignInAccount { Email = args[1], Name = args[1].Split('@')[0] };
var phone = new Phone(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "fendavo-phone"));
phone.Start(Fendavo.Mobile.MauiProgram.CreateApp);
Console.WriteLine(phone.Run(() => Task.FromResult(Screen.Show(phone.Window))));
string line;
while ((line = Console.ReadLine()) != null)
{
    var parts = line.Trim().Split(' ', 2);
    var argument = parts.Length > 1 ? parts[1] : "";
    if (parts[0] == "quit")
        break;
    try
    {
        switch (parts[0])
        {
            case "": continue;
            case "show": break;
            case "wait": Thread.Sleep(TimeSpan.FromSeconds(double.Parse(argument, System.Globalization.CultureInfo.InvariantCulture))); break;
            case "tap": phone.Run(() => { Screen.Tap(phone.Window, argument); return Task.CompletedTask; }); break;
            case "type":
                var words = argument.Split(' ', 2);
                phone.Run(() => { Screen.Type(phone.Window, words[0].Replace('_', ' '), words.Length > 1 ? words[1] : ""); return Task.CompletedTask; });
                break;
            case "pick": phone.Run(() => { Screen.Pick(phone.Window, argument); return Task.CompletedTask; }); break;
            case "back": phone.Run(() => Screen.Back(phone.Window)); break;
            case "answer": phone.Answer(argument); break;
            case "web": phone.Run(() => { Screen.Web(phone.Window, argument); return Task.CompletedTask; }); break;
            case "file": phone.GiveFile(argument); continue;
            case "camera": phone.Run(() => { Screen.All(Screen.Top(phone.Window)).OfType<ZXing.Net.Maui.Controls.CameraBarcodeReaderView>().First().ShowToCamera(argument); return Task.CompletedTask; }); break;
            case "account":
                var account = argument.Split(' ');
                InteractiveSignIn.Next = () => new SignInAccount { Email = account[0], Name = account[0].Split('@')[0], IsNewUser = account.Contains("new"), Gender = account.Skip(1).FirstOrDefault(w => w != "new") };
                continue;
            case "network":
                phone.Run(() => { phone.Network.Set(argument == "off" ? Microsoft.Maui.Networking.NetworkAccess.None : Microsoft.Maui.Networking.NetworkAccess.Internet); return Task.CompletedTask; });
                break;
            case "server":
                // What happens on the backend outside the app (a purchase, an accepted invitation, a release); only the stand-in in this process.
                var order = argument.Split(' ');
                if (order[0] == "grant") backend.Grant(order[1], order[2]);
                else if (order[0] == "join") backend.JoinFamily(order[1], order[2]);
                else if (order[0] == "befriend") backend.Befriend(order[1], order[2]);
                else if (order[0] == "minversion") backend.SetMinimumVersion("Android", order[1]);
                else if (order[0] == "block") backend.SetBlocked(order[1], true);
                else if (order[0] == "born") backend.SetBirthDate(order[1], DateTime.ParseExact(order[2], "yyyy-MM-dd", null));
                else if (order[0] == "blast")
                {
                    // another user's emoji blast, sent on the emoji blast web page, unread
                    var to = backend.AccountOf(order[1]);
                    lock (to) to.Add("emojiblasts", new System.Text.Json.Nodes.JsonObject { ["read"] = false }, to.Id);
                }
                continue;
            default: Console.WriteLine("commands: show, tap <text>, type <placeholder_or_name> <text>, pick <item>, back, answer <button>, web <url>, file <path>, camera <picture>, account <email> [new] [gender], wait <seconds>, network off|on, server grant|join|befriend <account> <feature_or_account>, server minversion <version>, server block <account>, server born <account> <yyyy-mm-dd>, server blast <account>, quit"); continue;
        }
    }
    catch (Exception ex)
    {
        Console.WriteLine($"[phone] {ex.Message}");
    }
    phone.Settle();
    Console.WriteLine(phone.Run(() => Task.FromResult(Screen.Show(phone.Window))));
    foreach (var dialog in phone.Dialogs)
        Console.WriteLine($"  {dialog}");
}
