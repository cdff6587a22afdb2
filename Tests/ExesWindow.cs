using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApp4;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Starts the program through Program.Main and drives its Exes form through its controls. The
    // windows run on one thread in turn, since Mono's Windows Forms context posts to the thread it
    // first met. MessageBoxes that the form shows are closed, and all that label1 says is kept.
    sealed class ExesWindow : IDisposable
    {
        static readonly BlockingCollection<Action> UiThread = StartUiThread();
        public readonly string Folder = Packages.NewFolder();
        public readonly ManualResetEventSlim Exited = new ManualResetEventSlim();
        public readonly ConcurrentQueue<string> Said = new ConcurrentQueue<string>();
        Exes form;

        public ExesWindow()
        {
            ManualResetEventSlim shown = new ManualResetEventSlim();
            UiThread.Add(() =>
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        if (form == null)
                        {
                            form = Application.OpenForms.OfType<Exes>().Single();
                            form.Controls["label1"].TextChanged += (l, a) => Said.Enqueue(((Label)l).Text);
                            shown.Set();
                        }
                        foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            other.Close();
                        }
                    };
                    timer.Start();
                    typeof(Exes).Assembly.EntryPoint.Invoke(null, null);
                }
                Exited.Set();
            });
            shown.Wait();
        }

        static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> queue = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                foreach (Action run in queue.GetConsumingEnumerable())
                {
                    run();
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        public T Call<T>(Func<Exes, T> call) => (T)form.Invoke(new Func<T>(() => call(form)));

        public string Label => Call(f => f.Controls["label1"].Text);

        // Types the folder into textBox2 and clicks button12; returns what label1 then says.
        public string ChangeFolder(string folder) => Call(f =>
        {
            f.Controls["textBox2"].Text = folder;
            ((Button)f.Controls["button12"]).PerformClick();
            return f.Controls["label1"].Text;
        });

        public void Click(string button)
        {
            form.BeginInvoke(new Action(() => ((Button)form.Controls[button]).PerformClick()));
        }

        // Waits until label1 says the text and returns true, or false after 30 seconds.
        public bool LabelSays(string text) => Wait(() => Label == text);

        public static bool Wait(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                Thread.Sleep(100);
            }
            return done();
        }

        public void Dispose()
        {
            if (!Exited.IsSet)
            {
                Call(f => { f.Close(); return 0; });
            }
            Exited.Wait();
        }
    }

    // The stand-in download server from stubs/ on a folder of packages that the tests make, with
    // the program's hosts pointed at it and stubs/ first on PATH.
    static class Packages
    {
        public static readonly string Served = NewFolder();
        public static readonly string Trace = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Trace.exe");

        static Packages()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root);
            }
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Directory.CreateDirectory(Path.Combine(Served, "hms", "utility"));
            int port = ((IPEndPoint)DownloadServer.Start(Served, 0).LocalEndpoint).Port;
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "exes-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // Makes a zip holding the trace program under each name, or the files given, at path.
        public static void Zip(string path, params string[] names)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Delete(path);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (string name in names)
                {
                    string source = File.Exists(name) ? name : Trace;
                    zip.CreateEntryFromFile(source, Path.GetFileName(name));
                }
            }
        }

        // Serves a package at the URL path, e.g. "hms/exes/POS Counter.zip".
        public static void Serve(string urlPath, params string[] names) => Zip(Path.Combine(Served, urlPath), names);

        // Waits for the trace program to have run as the file; returns true once it has.
        public static bool Ran(string exe) => ExesWindow.Wait(() => File.Exists(exe + ".ran"));
    }
}
