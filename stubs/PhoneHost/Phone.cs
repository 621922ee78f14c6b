// Stand-in for the phone a MAUI app runs on: one UI thread with a dispatcher, the platform services
// (Essentials.cs), window and application handlers that draw nothing, and the system dialogs, answered
// by the user (Answer). It creates the app as a phone does: MauiProgram.CreateApp(), then
// IApplication.CreateWindow, then the window's Created and Activated events.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;

namespace PhoneHost
{
    public sealed class Phone : SynchronizationContext, IDisposable
    {
        private readonly BlockingCollection<Action> queue = new();
        private readonly Thread uiThread;
        private int busy;
        private int requestsInFlight;

        public Phone(string dataDirectory)
        {
            // The app's HTTP requests under way, so that Settle waits for their answers.
            DiagnosticListener.AllListeners.Subscribe(new Watcher<DiagnosticListener>(listener =>
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(new Watcher<KeyValuePair<string, object>>(e =>
                    {
                        if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref requestsInFlight);
                        if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref requestsInFlight);
                    }), name => name.StartsWith("System.Net.Http.HttpRequestOut"));
            }));
            DataDirectory = Directory.CreateDirectory(dataDirectory).FullName;
            uiThread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            uiThread.Start();
        }

        public string DataDirectory { get; }
        public PhoneNetwork Network { get; } = new();
        /// <summary>What the phone was asked to open in other apps (browser, mail, dialer, share).</summary>
        public List<string> Opened { get; } = new();
        /// <summary>The files the user will pick or shoot next.</summary>
        public ConcurrentQueue<string> NextFiles { get; } = new();

        /// <summary>The user will pick or shoot this file next, whichever picker the app opens (on the UI thread, where pickers take them).</summary>
        public void GiveFile(string path) => Post(() =>
        {
            NextFiles.Enqueue(path);
            Plugin.FilePicker.CrossFilePicker.Files.Enqueue(path);
            Plugin.Media.CrossMedia.Files.Enqueue(path);
        });

        // Each picker takes from its own queue, all given the same files: a file one picker took, the others drop.
        private void DropTakenFiles()
        {
            var queues = new[] { NextFiles, Plugin.FilePicker.CrossFilePicker.Files, Plugin.Media.CrossMedia.Files };
            var left = queues.Min(q => q.Count);
            foreach (var queue in queues)
                while (queue.Count > left && queue.TryDequeue(out _)) { }
        }
        /// <summary>System dialogs the app shows and the user has not answered yet.</summary>
        public List<Dialog> Dialogs { get; } = new();
        public MauiApp MauiApp { get; private set; }
        public Application App { get; private set; }
        public Window Window { get; private set; }
        public bool IsUiThread => Thread.CurrentThread == uiThread;


        private void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try { action(); }
                catch (Exception ex) { Console.WriteLine($"[phone] the app failed: {ex}"); }
                finally { DropTakenFiles(); Interlocked.Decrement(ref busy); }
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsUiThread) d(state); else Run(() => { d(state); return Task.CompletedTask; });
        }

        public void Post(Action action)
        {
            // A phone that is off runs nothing more (the app's objects may still be asked to, e.g. by a static event).
            if (queue.IsAddingCompleted)
                return;
            Interlocked.Increment(ref busy);
            queue.Add(action);
        }

        /// <summary>Runs work on the UI thread and waits for it.</summary>
        public T Run<T>(Func<Task<T>> work)
        {
            var done = new TaskCompletionSource<T>();
            Post(async () =>
            {
                try { done.SetResult(await work()); }
                catch (Exception ex) { done.SetException(ex); }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        public void Run(Func<Task> work) => Run(async () => { await work(); return true; });

        /// <summary>Waits until the app has nothing left to do on the UI thread for a moment (its requests answered).</summary>
        public void Settle(int quietMilliseconds = 300, int timeoutMilliseconds = 15000)
        {
            var quietSince = DateTime.UtcNow;
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
            while (DateTime.UtcNow < deadline)
            {
                Thread.Sleep(15);
                if (Volatile.Read(ref busy) > 0 || Volatile.Read(ref requestsInFlight) > 0)
                    quietSince = DateTime.UtcNow;
                else if ((DateTime.UtcNow - quietSince).TotalMilliseconds >= quietMilliseconds)
                    return;
            }
        }

        /// <summary>Starts the app as the phone does, on the UI thread.</summary>
        public void Start(Func<MauiApp> createApp)
        {
            var dispatcher = new PhoneDispatcher(this);
            DispatcherProvider.SetCurrent(new PhoneDispatcherProvider(dispatcher));
            Essentials.Install(this);
            // MSAL keeps the app's token cache in the app's storage on the phone.
            Microsoft.Identity.Client.TokenCache.Folder = DataDirectory;
            Run(() =>
            {
                MauiApp = createApp();
                App = (Application)MauiApp.Services.GetRequiredService<IApplication>();
                var context = new MauiContext(new PhoneServices(MauiApp.Services, this));
                var applicationHandler = new PhoneApplicationHandler();
                applicationHandler.SetMauiContext(context);
                App.Handler = applicationHandler;
                App.DescendantAdded += (_, e) =>
                {
                    if (e.Element is Window window && window.Handler == null)
                        Prepare(window, context);
                    if (e.Element is NavigationPage navigation && navigation.Handler == null)
                    {
                        var navigationHandler = new PhoneNavigationHandler();
                        navigationHandler.SetMauiContext(context);
                        navigation.Handler = navigationHandler;
                    }
                    if (e.Element is Page page)
                        page.IsPlatformEnabled = true;
                };
                Window = (Window)((IApplication)App).CreateWindow(new ActivationState(context));
                ((IWindow)Window).Created();
                ((IWindow)Window).Activated();
                return Task.CompletedTask;
            });
            Settle();
        }

        private void Prepare(Window window, IMauiContext context)
        {
            var handler = new PhoneWindowHandler();
            handler.SetMauiContext(context);
            window.Handler = handler;
            SubscribeDialogs(window);
            window.ChildAdded += (_, e) => { if (e.Element is Page) SubscribeDialogs(window); };
        }

        // The window forwards DisplayAlert & co. to the platform only once it has subscribed to them.
        private static void SubscribeDialogs(Window window)
        {
            var manager = typeof(Window).GetProperty("AlertManager", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(window);
            manager?.GetType().GetMethod("Subscribe", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(manager, null);
        }

        internal Task<string> Ask(string kind, string title, string message, params string[] buttons)
        {
            var dialog = new Dialog(kind, title, message, buttons.Where(b => !string.IsNullOrEmpty(b)).ToArray());
            Dialogs.Add(dialog);
            Console.WriteLine($"[phone] {dialog}");
            return dialog.Answered.Task;
        }

        /// <summary>The user answers the newest open dialog with one of its buttons (or, for a prompt, the typed text).</summary>
        public void Answer(string button)
        {
            var dialog = Dialogs.LastOrDefault() ?? throw new InvalidOperationException("No dialog is open.");
            Dialogs.Remove(dialog);
            Post(() => dialog.Answered.SetResult(button));
        }

        public void Dispose()
        {
            queue.CompleteAdding();
        }
    }

    internal class Watcher<T> : IObserver<T>
    {
        private readonly Action<T> next;

        public Watcher(Action<T> next) => this.next = next;

        public void OnNext(T value) => next(value);
        public void OnError(Exception error) { }
        public void OnCompleted() { }
    }

    public class Dialog
    {
        public Dialog(string kind, string title, string message, string[] buttons)
        {
            Kind = kind; Title = title; Message = message; Buttons = buttons;
        }

        public string Kind { get; }
        public string Title { get; }
        public string Message { get; }
        public string[] Buttons { get; }
        internal TaskCompletionSource<string> Answered { get; } = new();

        public override string ToString() => $"{Kind}: {Title} | {Message} [{string.Join("] [", Buttons)}]";
    }

    /// <summary>The app's services, plus the system dialogs the window asks for by key.</summary>
    internal class PhoneServices : IServiceProvider, IKeyedServiceProvider
    {
        private readonly IServiceProvider services;
        private readonly Phone phone;

        public PhoneServices(IServiceProvider services, Phone phone)
        {
            this.services = services;
            this.phone = phone;
        }

        public object GetService(Type serviceType) => services.GetService(serviceType);

        public object GetKeyedService(Type serviceType, object serviceKey) => serviceKey switch
        {
            "Microsoft.Maui.Controls.DisplayAlert" => new Func<Page, AlertArguments, Task<bool>>(async (_, a) =>
                await phone.Ask("alert", a.Title, a.Message, a.Accept, a.Cancel) == a.Accept),
            "Microsoft.Maui.Controls.DisplayActionSheet" => new Func<Page, ActionSheetArguments, Task<string>>((_, a) =>
                phone.Ask("choose", a.Title, null, a.Buttons.Append(a.Destruction).Append(a.Cancel).ToArray())),
            "Microsoft.Maui.Controls.DisplayPrompt" => new Func<Page, PromptArguments, Task<string>>((_, a) =>
                phone.Ask("prompt", a.Title, a.Message, a.Accept, a.Cancel)),
            _ => (services as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey),
        };

        public object GetRequiredKeyedService(Type serviceType, object serviceKey) =>
            GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} for {serviceKey}.");
    }

    internal class PhoneApplicationHandler : ApplicationHandler
    {
        protected override object CreatePlatformElement() => new();
    }

    internal class PhoneWindowHandler : WindowHandler
    {
        protected override object CreatePlatformElement() => new();
    }

    /// <summary>The platform's navigation view: it shows each new stack at once and reports it shown, so that the
    /// pages get their navigated events (OnNavigatedTo) after every push and pop.</summary>
    internal class PhoneNavigationHandler : NavigationViewHandler
    {
        public PhoneNavigationHandler() : base(Mapper, new CommandMapper<IStackNavigationView, NavigationViewHandler>(CommandMapper)
        {
            [nameof(IStackNavigation.RequestNavigation)] = (_, view, request) => view.NavigationFinished(((NavigationRequest)request).NavigationStack),
        })
        {
        }

        protected override object CreatePlatformView() => new();
    }

    internal class PhoneDispatcherProvider : IDispatcherProvider
    {
        private readonly IDispatcher dispatcher;

        public PhoneDispatcherProvider(IDispatcher dispatcher) => this.dispatcher = dispatcher;

        public IDispatcher GetForCurrentThread() => dispatcher;
    }

    internal class PhoneDispatcher : IDispatcher
    {
        private readonly Phone phone;

        public PhoneDispatcher(Phone phone) => this.phone = phone;

        public bool IsDispatchRequired => !phone.IsUiThread;

        public bool Dispatch(Action action)
        {
            phone.Post(action);
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => phone.Post(action));
            return true;
        }

        public IDispatcherTimer CreateTimer() => new PhoneTimer(phone);
    }

    internal class PhoneTimer : IDispatcherTimer
    {
        // Running timers are held here, as the platform holds its own: the app may keep no reference to one
        // (Dispatcher.StartTimer), and a collected System.Threading.Timer stops.
        private static readonly HashSet<PhoneTimer> running = new();
        private readonly Phone phone;
        private Timer timer;

        public PhoneTimer(Phone phone) => this.phone = phone;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => timer != null;
        public event EventHandler Tick;

        public void Start()
        {
            Stop();
            timer = new Timer(_ => phone.Post(() =>
            {
                if (!IsRunning) return;
                if (!IsRepeating) Stop();
                Tick?.Invoke(this, EventArgs.Empty);
            }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
            lock (running) running.Add(this);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
            lock (running) running.Remove(this);
        }
    }
}
