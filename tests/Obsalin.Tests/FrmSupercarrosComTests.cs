/*
 * Runs the tool window end to end against a local copy of the site. SampleSite starts a Python
 * HTTP server on a free loopback port once for the whole test class. Each test writes a session
 * file and list files, opens the window, clicks its buttons and pumps messages until the run ends.
 * Every test body goes through OnUiThread, which queues it onto one STA thread with a WinForms
 * synchronization context, so the window's async continuations return to the thread that pumps
 * them. Results are checked in the grid, the CSV list files and the session JSON the window saves.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin.Model;
using Obsalin.Models;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>Serves stubs/supercarros with python3 -m http.server, as the README does.</summary>
    public sealed class SampleSite : IDisposable
    {
        readonly Process server;

        public string Url { get; }

        public SampleSite()
        {
            // Listening on port 0 lets the system pick a free port; the probe is stopped so the
            // server can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // From an output folder such as tests/Obsalin.Tests/bin/Debug/<framework>, five levels
            // up reaches the repository root.
            string folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/supercarros"));
            server = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory \"{folder}\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            });
            Url = $"http://127.0.0.1:{port}";
            // Polls until the server accepts a connection: failures at i = 0 to 99 are caught with
            // a 100 ms pause, about 10 seconds in all; the failure at i = 100 is not caught and
            // fails the fixture.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException) when (i < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose() => server.Kill();
    }

    /// <summary>Drives the tool window the way a user does, against the sample site.</summary>
    public class FrmSupercarrosComTests : IClassFixture<SampleSite>
    {
        static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string sessionFile = Path.Combine(folder, "FrmSupercarrosCom.json");
        static readonly string listFolder = Path.Combine(folder, "Lists");
        /// <summary>
        /// The value LastProcess holds while a run is unfinished, as the stop and resume tests
        /// show; it comes from the window's own method rather than being written out here.
        /// </summary>
        static readonly string marker = Module1.SERT(FrmSupercarrosCom.deaa993adb5bb29de13f501a8e623be4(), 168138462);
        readonly SampleSite site;
        readonly AppSession session;
        FrmSupercarrosCom window;
        bool answered;

        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts with no session file and
        /// an empty Lists folder, and its session points the run at the sample server.
        /// </summary>
        public FrmSupercarrosComTests(SampleSite site)
        {
            this.site = site;
            File.Delete(sessionFile);
            if (Directory.Exists(listFolder))
                Directory.Delete(listFolder, true);
            Directory.CreateDirectory(listFolder);
            session = new AppSession("test", "test", new AppSettings
            {
                ShopUrl = site.Url,
                IntervalNextPageMin = 0,
                IntervalNextPageMax = 0,
                IntervalDetailMin = 0,
                IntervalDetailMax = 0
            });
        }

        [Fact]
        public void RunCollectsLeadsUpToTheLimitIntoTheCheckedList() => OnUiThread(() =>
        {
            Open();
            // With no list checked, Start shows a warning. PerformClick returns only after that
            // modal dialog closes, so the Answer timer must be armed before the click. Category
            // still enabled means no run began.
            Answer("");
            Click("BtnProses");
            Assert.True(answered);
            Assert.True(Get("Category").Enabled);
            // A list with an empty name adds no node, and a named one adds a single top-level node
            // with that text.
            Answer("");
            Click("BtnAddList");
            Assert.Empty(Lists.Nodes);
            Answer("Dealers");
            Click("BtnAddList");
            TreeNode dealers = Assert.Single(Lists.Nodes.Cast<TreeNode>());
            Assert.Equal("Dealers", dealers.Text);
            dealers.Checked = true;
            // No Answer is armed here, so the click returning at all shows that an empty limit
            // brings up no dialog.
            Get("LimitResults").Text = "";
            Click("BtnProses");
            Assert.True(Get("BtnProses").Enabled);
            Get("LimitResults").Text = "3";

            // Category is enabled again only when the run has ended, which Pump waits for for up
            // to 30 seconds.
            Click("BtnProses");
            Assert.Equal("Stop", Get("BtnProses").Text);
            Assert.True(Pump(() => Get("Category").Enabled));

            // With a limit of 3, the first three profiles become leads in site order. The CSV
            // holds the header plus one quoted line per lead, so 4 lines.
            Assert.Equal(new[] { "Carlos Perez 809-555-0101", "Maria Gomez 829-555-0102", "Auto Ventas Rosario 849-555-0103" },
                Leads.Select(l => l.Name + " " + l.Phone));
            Assert.Equal(new[] { "Phone,Name,Location,Url", $"\"809-555-0101\",\"Carlos Perez\",\"Santo Domingo\",\"{site.Url}/users/101\"" },
                File.ReadAllLines(Path.Combine(listFolder, "Dealers.csv")).Take(2));
            Assert.Equal(4, File.ReadAllLines(Path.Combine(listFolder, "Dealers.csv")).Length);
            Assert.Equal("Start", Get("BtnProses").Text);
            Assert.True(Get("BtnProses").Enabled);

            // Open(false) keeps the file the closing window saved, so the checked list, the limit
            // and the category are read back from it. After the limit is cleared and the window
            // closes again, 7 is still saved.
            Get("LimitResults").Text = "7";
            ((ComboBox)Get("Category")).SelectedValue = "motores";
            window.Close();
            Open(false);
            Assert.True(Lists.Nodes[0].Checked);
            Assert.Equal("7", Get("LimitResults").Text);
            Assert.Equal("motores", ((ComboBox)Get("Category")).SelectedValue);
            Get("LimitResults").Text = "";
            window.Close();
            Assert.Equal(7, Saved().Cfg.MaxResultCount);
        });

        [Fact]
        public void StopEndsTheRunAndKeepsTheRestForLater() => OnUiThread(() =>
        {
            // Setting ExcelFile to a list file makes it the save-to list without checking a tree
            // node; the run writes its leads there.
            session.Cfg.ExcelFile = List("Dealers");
            session.Cfg.IntervalDetailMin = session.Cfg.IntervalDetailMax = 1;
            Open();
            Click("BtnProses");
            Assert.True(Pump(() => Leads.Count == 1));

            // The window is idle right after the click, without pumping. The 2-second Pump then
            // expects no further lead. Of the 4 profiles, 1 is read, leaving 3 targets and the
            // marker in the session, and 1 lead line under the header.
            Click("BtnProses");

            Assert.True(Get("Category").Enabled);
            Assert.Equal("Start", Get("BtnProses").Text);
            Assert.False(Pump(() => Leads.Count > 1, 2));
            AppSession saved = Saved();
            Assert.Equal(marker, saved.LastProcess);
            Assert.Equal(3, saved.Targets.Count);
            Assert.Equal(2, File.ReadAllLines(session.Cfg.ExcelFile).Length);
        });

        [Fact]
        public void LeadsWithoutPhoneAreIgnoredWhenOnlyPhonesAreSaved() => OnUiThread(() =>
        {
            session.Cfg.ExcelFile = List("Dealers");
            // Of the 4 profiles, the one without a phone is counted in JmlIgnored instead of
            // becoming a lead: 3 leads and 1 ignored.
            session.Cfg.IsSaveOnlyHasPhone = true;
            Open();
            Click("BtnProses");
            Assert.True(Pump(() => Get("Category").Enabled));

            Assert.Equal(new[] { "809-555-0101", "829-555-0102", "849-555-0103" }, Leads.Select(l => l.Phone));
            Assert.Equal(1, Saved().JmlIgnored);
        });

        [Fact]
        public void FilteredProfileGivesNoLead() => OnUiThread(() =>
        {
            session.Cfg.ExcelFile = List("Dealers");
            // A wildcard pattern; the matching profile is answered with 403 by the Browser, so it
            // gives no lead, counts as ignored, and the other three keep their order.
            session.Cfg.FilterUrls = "*/users/102";
            Open();
            Click("BtnProses");
            Assert.True(Pump(() => Get("Category").Enabled));

            Assert.Equal(new[] { "Carlos Perez", "Auto Ventas Rosario", "Luis Fernandez" }, Leads.Select(l => l.Name));
            Assert.Equal(1, Saved().JmlIgnored);
        });

        [Fact]
        public void UnfinishedRunResumesOnOpenAndUpdatesKnownPhones() => OnUiThread(() =>
        {
            // The list already holds the phone of /users/103 and one row without a phone.
            string dealers = List("Dealers", "\"849-555-0103\",\"Old name\",\"\",\"\"", "\"\",\"No phone\",\"\",\"\"");
            session.LastProcess = marker;
            session.ListIds.Add(dealers);
            session.Targets.Add(new LeadTarget { Name = "Hyundai Sonata 2018", Url = site.Url + "/users/103", Location = "La Romana" });
            session.Targets.Add(new LeadTarget { Name = "Kia Sportage 2021", Url = site.Url + "/users/104", Location = "Punta Cana" });
            // A saved marker, list id and two targets make the window resume on open. It is busy
            // at once and idle again after both targets. The /users/103 row is rewritten in place
            // (JmlUpdate 1) and the phoneless row is kept. /users/104 has no phone and is appended
            // (JmlInsert 1). Progress ends at 2 of 2, and the finished session clears LastProcess
            // and Targets.
            Open();
            Assert.False(Get("Category").Enabled);
            Assert.True(Pump(() => Get("Category").Enabled));

            Assert.Equal(new[] { "Auto Ventas Rosario", "Luis Fernandez" }, Leads.Select(l => l.Name));
            var progress = (ProgressBar)Get("Progres");
            Assert.Equal(2, progress.Value);
            Assert.Equal(2, progress.Maximum);
            AppSession saved = Saved();
            Assert.Equal("", saved.LastProcess);
            Assert.Empty(saved.Targets);
            Assert.Equal(1, saved.JmlUpdate);
            Assert.Equal(1, saved.JmlInsert);
            Assert.Equal(new[]
            {
                "Phone,Name,Location,Url",
                $"\"849-555-0103\",\"Auto Ventas Rosario\",\"La Romana\",\"{site.Url}/users/103\"",
                "\"\",\"No phone\",\"\",\"\"",
                $"\"\",\"Luis Fernandez\",\"Punta Cana\",\"{site.Url}/users/104\""
            }, File.ReadAllLines(dealers));
        });

        TreeView Lists => (TreeView)Get("SaveToList");

        List<Lead> Leads => ((GridView<Lead>)Get("Result")).Datas;

        /// <summary>
        /// Finds a control by Name among the window's top-level controls, where every control used
        /// here sits.
        /// </summary>
        Control Get(string name) => window.Controls[name];

        void Click(string name) => ((Button)Get(name)).PerformClick();

        AppSession Saved() => JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(sessionFile));

        /// <summary>
        /// Writes a list with the header the window writes and returns its full path, the form that
        /// ExcelFile and ListIds hold.
        /// </summary>
        static string List(string name, params string[] rows)
        {
            string file = Path.Combine(listFolder, name + ".csv");
            File.WriteAllLines(file, new[] { "Phone,Name,Location,Url" }.Concat(rows));
            return file;
        }

        /// <summary>
        /// writeSession false keeps the file the previous window saved. Show is not modal, so the
        /// test goes on while the window runs.
        /// </summary>
        void Open(bool writeSession = true)
        {
            if (writeSession)
                File.WriteAllText(sessionFile, JsonConvert.SerializeObject(session));
            window = new FrmSupercarrosCom { FrmMenu = new FrmMenu(), Account = new Account() };
            window.Show();
        }

        /// <summary>Answers the next modal dialog: types the text into its text box and presses OK.</summary>
        void Answer(string text)
        {
            // Reset so a test can tell that a dialog did appear. The timer ticks even while
            // PerformClick is blocked in the modal loop, and it keeps ticking until a modal form
            // exists. It then fills each of that form's top-level text boxes, disposes itself so
            // it answers once, and closes the form with OK.
            answered = false;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                timer.Dispose();
                foreach (TextBox box in dialog.Controls.OfType<TextBox>())
                    box.Text = text;
                answered = true;
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        /// <summary>Runs the window's messages until done holds or the time is up; tells whether done held.</summary>
        static bool Pump(Func<bool> done, double seconds = 30)
        {
            // DoEvents runs the window's continuations posted to this thread; the 10 ms sleep
            // keeps the loop from spinning. A false result is what a test expects when nothing
            // more should happen, as with the 2-second wait.
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > until)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Runs every test on one UI thread: Mono posts the window's continuations to the first
        /// thread that made a WinForms synchronization context.
        /// </summary>
        static readonly BlockingCollection<Action> uiWork = StartUiThread();

        /// <summary>
        /// A single background STA thread runs the queued tests one at a time in queue order and
        /// does not keep the test process alive.
        /// </summary>
        static BlockingCollection<Action> StartUiThread()
        {
            var work = new BlockingCollection<Action>();
            var thread = new Thread(() =>
            {
                // Set before any form is created, so the window and its awaits use this context.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        void OnUiThread(Action test)
        {
            // Blocks the calling xUnit thread until the queued test is done. The window is
            // disposed even when the test fails, and the error is rethrown with its original
            // stack.
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                uiWork.Add(() =>
                {
                    try
                    {
                        test();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        window?.Dispose();
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
