/*
 * Checks the reader window's own behavior against the local superticker database: the light and
 * timers after connecting, the agent_status rows while running and after closing, the Test
 * Connection and Get DB Info buttons, the instance name, the close prompt and the reuse of the
 * data_source row. Windows built without settings rely on the form's starting values reaching this
 * database, as their green light shows.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

using dummyReader;
using Xunit;

namespace PollsReader.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Settings for the local database; tests vary only the name and the password, and the Flow
        /// URL has no scheme.
        /// </summary>
        private static Instance Settings(string name, string password) => new Instance
        {
            name = name, MySQLServer = "localhost", MySQLUserid = "Updater", MySQLPassword = password,
            MySQLPort = 3306, DatabaseName = "superticker", flowURL = "localhost/chameleon"
        };

        [Fact]
        public void Start_connects_runs_the_timers_and_beats_until_closed()
        {
            using (var w = new Window())
            {
                w.WaitFor(() => w.Light == Window.Green);
                Assert.True(w.Running);
                // CONCAT_WS joins status, minutes and active, so a running reader has beaten as
                // active under module Poll with the next beat due in 2 minutes.
                Assert.Equal("Reader Active|2|1", Db.Scalar("SELECT CONCAT_WS('|', status, minutes, active) FROM agent_status WHERE module='Poll'"));

            }
            // Read after the using block: closing the window leaves a last beat that is inactive
            // with 0 minutes.
            Assert.Equal("Application Closed|0|0", Db.Scalar("SELECT CONCAT_WS('|', status, minutes, active) FROM agent_status WHERE module='Poll'"));
        }

        [Fact]
        public void Start_with_a_wrong_password_shows_red_and_stays_idle()
        {
            using (var w = new Window(Settings("Polls", "wrong")))
            {
                w.WaitFor(() => w.Light == Window.Red);
                Assert.False(w.Running);
                // With the wrong password no heartbeat reaches the database, so agent_status has
                // no row and Scalar gives null.
                Assert.Null(Db.Scalar("SELECT status FROM agent_status"));
            }
        }

        [Fact]
        public void Test_Connection_connects_with_the_typed_fields()
        {
            using (var w = new Window(Settings("Polls", "wrong")))
            {
                w.WaitFor(() => w.Light == Window.Red);

                // Only the password box changes, so success shows the button connects with the
                // typed fields rather than the settings first applied.
                w.Type("textBoxMysqlPassword", Db.Password);
                Assert.Equal("Successful connection to database.", w.Answer(() => w.Click("radButtonTestDBConnect"), DialogResult.OK));
                Assert.Equal(Window.Green, w.Light);
                Assert.True(w.Running);

                w.Type("textBoxMysqlServer", "127.0.0.2");
                Assert.Equal("Could not connect to database.", w.Answer(() => w.Click("radButtonTestDBConnect"), DialogResult.OK));
                Assert.Equal(Window.Red, w.Light);
                Assert.False(w.Running);
                Assert.Equal("127.0.0.2", w.Form.GetInstance().MySQLServer);
            }
        }

        [Fact]
        public void Test_Connection_during_a_busy_feed_run_leaves_the_restart_to_that_run()
        {
            // Nothing accepts the connection, so the feed's fetch waits in the backlog and
            // bgWorkerDatafeed stays busy until the listener stops.
            var votes = new TcpListener(IPAddress.Loopback, 0);   // takes the fetch and never answers
            votes.Start();
            Environment.SetEnvironmentVariable("POLLS_VOTES_URL", "http://" + votes.LocalEndpoint + "/{0}");
            using (var w = new Window())
            {
                try
                {
                    Db.Poll("slow", true, DateTime.Now.AddDays(-1), null, null, 1);
                    // Pending turns true once the fetch has connected, so a feed run is under way.
                    w.WaitFor(() => votes.Pending());
                    w.Answer(() => w.Click("radButtonTestDBConnect"), DialogResult.OK);
                    // Keeps pumping for 1.5 seconds so timer ticks fall inside the busy run;
                    // stopping the listener afterwards ends the fetch with an error and lets the
                    // run finish.
                    var ticks = DateTime.Now.AddSeconds(1.5);
                    w.WaitFor(() => DateTime.Now > ticks);
                }
                finally
                {
                    votes.Stop();
                    // Cleared in finally so a failed check does not point later windows at the
                    // stopped listener.
                    Environment.SetEnvironmentVariable("POLLS_VOTES_URL", null);
                }
                // The run that was busy during the test must leave both timers running again.
                w.WaitFor(() => w.Running);
            }
        }

        [Fact]
        public void The_instance_name_titles_the_window_and_is_given_back()
        {
            using (var w = new Window(Settings("Evening", Db.Password)))
            {
                Assert.Equal("Evening", w.Field<TextBox>("textBoxInstance").Text);
                Assert.Equal("Evening", w.Form.Text);
                var instance = w.Form.GetInstance();
                Assert.Equal(new object[] { "Evening", "localhost", "Updater", Db.Password, 3306, "superticker", "localhost/chameleon" },
                    new object[] { instance.name, instance.MySQLServer, instance.MySQLUserid, instance.MySQLPassword, instance.MySQLPort, instance.DatabaseName, instance.flowURL });

                // Typing a new name updates the title and GetInstance at once, with no button
                // pressed.
                w.Type("textBoxInstance", "Morning");
                Assert.Equal("Morning", w.Form.Text);
                Assert.Equal("Morning", w.Form.GetInstance().name);
            }
        }

        [Fact]
        public void Closing_asks_and_No_keeps_the_window_unless_the_application_exits()
        {
            using (var w = new Window())
            {
                w.WaitFor(() => w.Light == Window.Green);
                // Answering No keeps the window open and visible.
                Assert.Contains("Are you sure you want to delete this instance?", w.Answer(() => w.Form.Close(), DialogResult.No));
                Assert.False(w.Form.IsDisposed);
                Assert.True(w.Form.Visible);

                // While the application is exiting no dialog appears, so Answer gives null and the
                // form closes for good; exit is reset so later windows ask again.
                Globals.exit = true;
                try
                {
                    Assert.Null(w.Answer(() => w.Form.Close(), DialogResult.No));
                }
                finally
                {
                    Globals.exit = false;
                }
                Assert.True(w.Form.IsDisposed);
            }
        }

        [Fact]
        public void Each_connect_gets_the_same_source_id()
        {
            using (var w = new Window())
            {
                w.WaitFor(() => w.Light == Window.Green);
                // dataSourceID must equal the data_source row with name Poll and type Poll.
                int id = w.Field<int>("dataSourceID");
                Assert.Equal(id, Convert.ToInt32(Db.Scalar("SELECT ID FROM data_source WHERE name='Poll' AND type='Poll'")));

                // Reconnecting through Test Connection finds that row again instead of adding one;
                // MySQL's COUNT comes back as a long, hence 1L.
                w.Answer(() => w.Click("radButtonTestDBConnect"), DialogResult.OK);
                Assert.Equal(id, w.Field<int>("dataSourceID"));
                Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM data_source"));
            }
        }

        [Fact]
        public void Get_DB_Info_asks_for_a_Flow_URL()
        {
            using (var w = new Window())
            {
                // An empty Flow URL only prompts: the server box and the stored Flow URL keep
                // their values.
                w.Type("textBoxFlowURL", "");
                Assert.Equal("Please enter a Flow URL", w.Answer(() => w.Click("radButtonGetDBInfo"), DialogResult.OK));
                Assert.Equal("localhost", w.Field<TextBox>("textBoxMysqlServer").Text);
                Assert.Equal("localhost/chameleon", w.Form.GetInstance().flowURL);
            }
        }

        [Fact]
        public void Get_DB_Info_fills_the_fields_from_the_Flow_preferences_and_tests_them()
        {
            using (var flow = new LocalServer())
            using (var w = new Window(Settings("Polls", Db.Password)))
            {
                flow.Serve("/chameleon/preferences", "{\"DBLocation\":\"127.0.0.1\",\"DBName\":\"superticker\",\"DBPort\":\"3306\"}");
                // Wrong values go in first, so matching values afterwards can only have come from
                // the preferences.
                w.Type("textBoxMysqlServer", "nowhere");
                w.Type("textBoxMysqlDatabase", "none");
                w.Field<NumericUpDown>("numericUpDownMySQLPort").Value = 1;

                w.Type("textBoxFlowURL", flow.Root + "/chameleon");
                // The filled fields are tested at once, which gives the success message and the
                // green light.
                Assert.Equal("Successful connection to database.", w.Answer(() => w.Click("radButtonGetDBInfo"), DialogResult.OK));
                var instance = w.Form.GetInstance();
                Assert.Equal(new object[] { "127.0.0.1", "superticker", 3306 }, new object[] { instance.MySQLServer, instance.DatabaseName, instance.MySQLPort });
                Assert.Equal("127.0.0.1", w.Field<TextBox>("textBoxMysqlServer").Text);
                Assert.Equal(Window.Green, w.Light);
            }
        }

        [Fact]
        public void Get_DB_Info_changes_nothing_for_unusable_preferences()
        {
            using (var flow = new LocalServer())
            using (var w = new Window())
            {
                w.Type("textBoxFlowURL", "http://" + flow.Root + "/chameleon");
                // The first lacks DBName and the second has a port that is not a number; each must
                // give the same message and leave the fields as they were.
                foreach (var preferences in new[] {
                    "{\"DBLocation\":\"127.0.0.1\",\"DBPort\":\"3306\"}",
                    "{\"DBLocation\":\"127.0.0.1\",\"DBName\":\"superticker\",\"DBPort\":\"port\"}" })
                {
                    flow.Serve("/chameleon/preferences", preferences);
                    Assert.Equal("Couldn't get attributes from that url", w.Answer(() => w.Click("radButtonGetDBInfo"), DialogResult.OK));
                    Assert.Equal("localhost", w.Field<TextBox>("textBoxMysqlServer").Text);
                    Assert.Equal("superticker", w.Field<TextBox>("textBoxMysqlDatabase").Text);
                }
                // One request per click shows each case reached the server.
                Assert.Equal(2, flow.Requests("/chameleon/preferences").Length);
            }
        }
    }
}
