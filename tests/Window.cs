/*
 * Helpers that drive FormMain from a test's own thread. Window empties the tables, shows the form,
 * reads its private fields by reflection, pumps messages while waiting on a condition, answers the
 * dialogs it opens and closes it through the application-exit path. Db runs parameterized SQL
 * against the local superticker database, and LocalServer answers HTTP requests on a free loopback
 * port from set bodies while logging each request's path and time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using dummyReader;
using MySql.Data.MySqlClient;
using Xunit;

// The tests share one database and one display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PollsReader.Tests
{
    /// <summary>
    /// The reader window as Program runs it, shown on an emptied database and pumped from the
    /// test's thread.
    /// </summary>
    sealed class Window : IDisposable
    {
        public static readonly Color Green = Color.FromArgb(0, 192, 0), Red = Color.FromArgb(224, 0, 0);
        public readonly FormMain Form;
        /// <summary>
        /// The thread's previous context, put back by Dispose.
        /// </summary>
        private readonly SynchronizationContext saved = SynchronizationContext.Current;

        public Window(Instance settings = null)
        {
            // Each window starts with no polls, choices, heartbeats or data sources, so the rows
            // and IDs a test reads come only from that test.
            Db.Exec("DELETE FROM poll; DELETE FROM poll_choice; DELETE FROM agent_status; DELETE FROM data_source");
            // Installed before the form exists, so worker completions and posted calls come back
            // to this thread and run when WaitFor pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form = new FormMain();
            if (settings != null) Form.Settings(settings);
            Form.Show();
        }

        /// <summary>
        /// Reads any instance field of the form by name, private ones included; T must be the
        /// field's exact type, since a value type such as int is unboxed by the cast, and an
        /// unknown name ends in a NullReferenceException.
        /// </summary>
        public T Field<T>(string name) =>
            (T)typeof(FormMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);

        /// <summary>
        /// The status light's color, sampled at pixel (8, 8) of its image and compared with Green
        /// or Red.
        /// </summary>
        public Color Light => ((Bitmap)Field<PictureBox>("pictureBoxDBStatus").Image).GetPixel(8, 8);

        public bool Running => Field<System.Windows.Forms.Timer>("timerDatafeed").Enabled && Field<System.Windows.Forms.Timer>("timerAgentStatus").Enabled;

        public void Type(string box, string text) => Field<TextBox>(box).Text = text;

        /// <summary>
        /// Pumps messages every 20 ms until done holds or the limit passes, then checks done once
        /// more, so a condition met at the last moment still passes.
        /// </summary>
        public void WaitFor(Func<bool> done, int seconds = 15)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>
        /// Runs act, answers the message box it shows and gives the box's text, or null when none
        /// was shown.
        /// </summary>
        public string Answer(Action act, DialogResult answer)
        {
            string text = null;
            // The dialog that act opens runs its own message loop on this thread, and that loop
            // still raises this timer's Tick every 100 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Any open form other than the window is taken as the dialog, and the list is
                // copied because closing it changes OpenForms. Its text is its non-empty private
                // string fields joined by newlines, and setting DialogResult closes it.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                {
                    text = string.Join("\n", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Select(f => f.GetValue(box) as string).Where(v => !string.IsNullOrEmpty(v)));
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            act();
            // Reached once act returns, so text stays null when no dialog was shown.
            timer.Dispose();
            return text;
        }

        public void Click(string button) => Field<Button>(button).PerformClick();

        /// <summary>
        /// Closes as the application does on exit, once the workers are idle, so that no feed
        /// run outlives the window.
        /// </summary>
        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                // Each wait allows 15 seconds; stopping the feed timer afterwards keeps a new run
                // from starting while the form closes.
                WaitFor(() => !Field<System.ComponentModel.BackgroundWorker>("bgWorkerLoading").IsBusy);
                WaitFor(() => !Field<System.ComponentModel.BackgroundWorker>("bgWorkerDatafeed").IsBusy);
                Field<System.Windows.Forms.Timer>("timerDatafeed").Stop();
                // Set only around Close, so this close skips the prompt while the next window
                // still shows it.
                Globals.exit = true;
                Form.Close();
                Globals.exit = false;
            }
            // Restored even when a test had already closed the form.
            SynchronizationContext.SetSynchronizationContext(saved);
        }
    }

    static class Db
    {
        public const string Password = "DB_PASSWORD_PLACEHOLDER";

        public static object Scalar(string sql, params object[] values)
        {
            // A new connection per call; parameters are named by position as @0, @1 and so on, and
            // ExecuteScalar gives the first column of the first row, or null when there is none.
            using (var connection = new MySqlConnection($"Server=localhost;Database=superticker;User ID=Updater;Password={Password};CharacterSet=utf8mb4"))
            using (var command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@" + i, values[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public static void Exec(string sql, params object[] values) => Scalar(sql, values);

        /// <summary>Adds a poll with choices of 0 votes and gives the choices' IDs.</summary>
        public static int[] Poll(string publicID, bool published, DateTime? lastPublished, DateTime? start, DateTime? end, int choices)
        {
            // Both statements run on one connection, so LAST_INSERT_ID() gives the ID of this
            // insert.
            int poll = Convert.ToInt32(Scalar("INSERT INTO poll (publicID, published, lastPublished, start, end) VALUES (@0, @1, @2, @3, @4); SELECT LAST_INSERT_ID()",
                publicID, published, lastPublished, start, end));
            return Enumerable.Range(0, choices).Select(i => Convert.ToInt32(Scalar("INSERT INTO poll_choice (pollID) VALUES (@0); SELECT LAST_INSERT_ID()", poll))).ToArray();
        }

        /// <summary>
        /// A missing row gives null, which Convert.ToInt32 turns into 0.
        /// </summary>
        public static int Votes(int choice) => Convert.ToInt32(Scalar("SELECT votes FROM poll_choice WHERE ID=@0", choice));
    }

    /// <summary>An HTTP server on this machine that serves set answers and records each request.</summary>
    sealed class LocalServer : IDisposable
    {
        public readonly string Root;
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> answers = new Dictionary<string, string>();
        private readonly List<Tuple<string, DateTime>> requests = new List<Tuple<string, DateTime>>();

        public LocalServer()
        {
            // Binding port 0 lets the system pick a free port, which is read and then released for
            // the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Root = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://" + Root + "/");
            listener.Start();
            // A background thread, so it never keeps the test process alive.
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Serve(string path, string body)
        {
            // Replaces any earlier body for the path from the next request on; the same lock
            // guards the request log.
            lock (answers) answers[path] = body;
        }

        public DateTime[] Requests(string path)
        {
            lock (answers) return requests.Where(r => r.Item1 == path).Select(r => r.Item2).ToArray();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, which ends this thread.
                try { context = listener.GetContext(); } catch (Exception) { return; }
                string body;
                lock (answers)
                {
                    // Every request is logged with its arrival time before it is answered, even
                    // when no body is set.
                    requests.Add(Tuple.Create(context.Request.Url.AbsolutePath, DateTime.Now));
                    answers.TryGetValue(context.Request.Url.AbsolutePath, out body);
                }
                // Only a path with no body set gets 404; an empty string goes out as an empty 200
                // answer.
                if (body == null) context.Response.StatusCode = 404;
                else
                {
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
