/*
 * Polls a public votes API for each currently published poll and writes changed vote counts back
 * to MySQL, while the form lets the user edit and test the database settings. A one-second timer
 * stops itself and starts a background worker that runs ReadFeed; the worker's completion restarts
 * the timer only while dbOK holds, so feed runs never overlap. ReadFeed reloads poll and choice
 * rows about once a minute, keeping each poll's backoff state, then fetches only the polls whose
 * countdown has expired and updates changed choices in a per-poll transaction. Connection settings
 * live in lock-guarded properties shared by the UI thread and the workers. Each connection test on
 * the GUI connection goes through ToggleDBStatus, which turns the timers on or off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using BLSoft;
using ReaderUtils;

namespace dummyReader
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// InitializeComponent must run before Settings is called, because the instance setter
        /// writes to textBoxInstance and the form title.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }

        // POLLS_VOTES_URL, when set, gives another votes API of the same form ({0} is the publicID).
        private static string URL => Environment.GetEnvironmentVariable("POLLS_VOTES_URL") ?? "https://polling.selvetra.com/api/votes/{0}";
        /// <summary>
        /// Returns one row per choice, read by ordinal in ReadFeed: 0 poll ID, 1 publicID, 2 choice
        /// ID, 3 votes. A null start or end leaves that side of the time window open.
        /// </summary>
        private const string GET_POLLS = "SELECT P.ID, P.publicID, C.ID, C.votes FROM poll P JOIN poll_choice C ON P.ID =  C.pollID WHERE P.published=1 AND P.lastPublished IS NOT NULL AND (P.start IS NULL OR Now() >= P.start) AND (P.end IS NULL OR Now() <= P.end)";
        /// <summary>
        /// interval is the current wait in feed ticks between fetches, intervalIndex counts down to
        /// the next fetch, and guid holds the publicID placed into URL.
        /// </summary>
        private class Poll {
            public int id;
            public bool dirty;
            /// <summary>
            /// With both at 1, a newly loaded poll counts down to 0 on its first pass and is
            /// fetched at once.
            /// </summary>
            public int interval = 1;
            public int intervalIndex = 1;
            public string guid = string.Empty;
            public Dictionary<int, Choice> choices = new Dictionary<int, Choice>();
        }

        /// <summary>
        /// votes is the last count seen, from the database or the API; dirty marks a change from
        /// the latest fetch that still has to be written.
        /// </summary>
        private class Choice {
            public int id;
            public int votes;
            public bool dirty;
        }

        /// <summary>
        /// Read and replaced only inside ReadFeed, which runs on the feed worker.
        /// </summary>
        private Dictionary<int, Poll> polls = new Dictionary<int, Poll>();

        /// <summary>
        /// Raised while FormMain_Load fills the controls so their change handlers do not copy the
        /// values straight back into the settings.
        /// </summary>
        private bool ignoreEvents;

        /// <summary>
        /// Created in ToggleDBStatus on a successful test; its callers run only after that, through
        /// dbOK or the heartbeat timer.
        /// </summary>
        private AgentStatus agentStatus;

        /// <summary>
        /// MinValue means the polls were never loaded; it forces a reload on the first run and
        /// skips the DBDisconnect before it.
        /// </summary>
        DateTime lastGetPolls = DateTime.MinValue;

        private bool dbOK;
        /// <summary>
        /// dbConn and dbCommand serve only the feed worker; the GUI pair serves connection tests,
        /// so a test never replaces the worker's connection.
        /// </summary>
        private MySqlConnection dbConn;
        private MySqlConnection dbConnGUI;
        private MySqlCommand dbCommand;
        private MySqlCommand dbCommandGUI;

        // Source Tracking
        private int dataSourceID;

        #region Properties
        /// <summary>
        /// Every setting is guarded by locker because the UI thread writes it from change handlers
        /// while DBInit reads it on the feed worker.
        /// </summary>
        private string instanceName { 
            get {
                lock (locker) {
                    return _instanceName;
                }
            } 
            set {
                lock (locker) {
                    _instanceName = value;
                }
            }
        }
        private string _instanceName = string.Empty;
        private string MySQLServer { 
            get {
                lock (locker) {
                    return _MySQLServer;
                }
            } 
            set {
                lock (locker) {
                    _MySQLServer = value;
                }
            }
        }
        private string _MySQLServer = "localhost";
        private string MySQLUserid { 
            get {
                lock (locker) {
                    return _MySQLUserid;
                }
            } 
            set {
                lock (locker) {
                    _MySQLUserid = value;
                }
            }
        }
        private string _MySQLUserid = "Updater";
        private string MySQLPassword { 
            get {
                lock (locker) {
                    return _MySQLPassword;
                }
            } 
            set {
                lock (locker) {
                    _MySQLPassword = value;
                }
            }
        }
        private string _MySQLPassword = "DB_PASSWORD_PLACEHOLDER";
        private string DatabaseName { 
            get {
                lock (locker) {
                    return _DatabaseName;
                }
            } 
            set {
                lock (locker) {
                    _DatabaseName = value;
                }
            }
        }
        private string _DatabaseName = "superticker";
        private int MySQLPort { 
            get {
                lock (locker) {
                    return _MySQLPort;
                }
            } 
            set {
                lock (locker) {
                    _MySQLPort = value;
                }
            }
        }
        private int _MySQLPort = 3306;
        #endregion
        /// <summary>
        /// Not guarded by locker; it is read and written only on the UI thread or through Settings
        /// and GetInstance.
        /// </summary>
        private string flowURL = "localhost/chameleon";

        #region Event Handlers
        /// <summary>
        /// Connection and command objects are created before any test so that later State checks
        /// and DBInit's Connection assignment have an object to act on.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            ignoreEvents = true;
            textBoxMysqlServer.Text = MySQLServer;
            textBoxMysqlDatabase.Text = DatabaseName;
            textBoxMysqlUserid.Text = MySQLUserid;
            textBoxMysqlPassword.Text = MySQLPassword;
            numericUpDownMySQLPort.Value = MySQLPort;
            ignoreEvents = false;

            dbConn = new MySqlConnection();
            dbCommand = new MySqlCommand();
            dbConnGUI = new MySqlConnection();
            dbCommandGUI = new MySqlCommand();

            textBoxFlowURL.Text = flowURL;

            // Tests the stored settings off the UI thread; bgWorkerLoading_RunWorkerCompleted then
            // sets the status light and timers.
            bgWorkerLoading.RunWorkerAsync();
        }

        private readonly object locker = new object();

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // dbOK is true only after ToggleDBStatus(true), which also created agentStatus, so the
            // heartbeat has an object to call.
            if (dbOK)
            {
                agentStatus.HeartBeat(false, "Application Closed", 0);
            }
        }
        #endregion
        public Instance GetInstance()
        {
            // Each property read takes the lock separately, so a concurrent edit can land between
            // fields of the snapshot.
            return new Instance
            {
                name = instanceName,
                MySQLServer = this.MySQLServer,
                MySQLUserid = this.MySQLUserid,
                MySQLPassword = this.MySQLPassword,
                MySQLPort = this.MySQLPort,
                DatabaseName = this.DatabaseName,
                flowURL = this.flowURL
            };
        }

        /// <summary>
        /// The reverse of GetInstance. Apart from the instance name, the values reach the text
        /// boxes only when FormMain_Load copies them in.
        /// </summary>
        public void Settings(Instance instance) {
            this.instance = instance.name;
            MySQLServer = instance.MySQLServer;
            MySQLUserid = instance.MySQLUserid;
            MySQLPassword = instance.MySQLPassword;
            MySQLPort = instance.MySQLPort;
            DatabaseName = instance.DatabaseName;
            flowURL = instance.flowURL;
        }

        #region Database
        /// <summary>
        /// Write-only: sets the name box, the window title and instanceName together.
        /// </summary>
        public string instance {
            set { 
                textBoxInstance.Text = this.Text = value;
                this.instanceName = value;
            }
        }

        /// <summary>
        /// Builds a fresh connection from the current settings on each call, with 30-second connect
        /// and command timeouts, and rebinds the reused dbCommand to it. ReadFeed closes the
        /// previous connection first.
        /// </summary>
        private void DBInit()
        {
            // Create database connection
            MySqlConnectionStringBuilder connStr = new MySqlConnectionStringBuilder();
            connStr.Server = MySQLServer;
            connStr.UserID = MySQLUserid;
            connStr.Password = MySQLPassword;
            // The port always comes from the NumericUpDown range 0 to 65535 or the default 3306,
            // so the cast stays non-negative.
            connStr.Port = (uint)MySQLPort;
            connStr.Database = DatabaseName;
            connStr.ConnectionTimeout = 30;
            connStr.DefaultCommandTimeout = 30;
            connStr.CharacterSet = "utf8mb4";

            dbConn = new MySqlConnection(connStr.ToString());
            dbCommand.CommandType = CommandType.Text;
            dbCommand.Connection = dbConn;
        }

        /// <summary>
        /// Opens only when the connection is not already open; failures are logged and reported as
        /// false, never thrown.
        /// </summary>
        private bool DBConnect()
        {
            try
            {
                if (dbConn.State != ConnectionState.Open)
                {
                    dbConn.Open();
                }
            }
            catch (Exception e)
            {
                ErrorLog.Log(ErrorLogType.FAIL, instanceName + ": Error connecting to the database: " + e.Message);
                return false;
            }
            return true;
        }

        public bool DBDisconnect()
        {
            try
            {
                dbConn.Close();
            }
            catch (Exception e)
            {
                ErrorLog.Log(ErrorLogType.FAIL, instanceName + ": Error disconnecting to the database: " + e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same settings as DBInit, applied to the GUI connection pair.
        /// </summary>
        private void DBInitGUI()
        {
            // Create database connection
            MySqlConnectionStringBuilder connStr = new MySqlConnectionStringBuilder();
            connStr.Server = MySQLServer;
            connStr.UserID = MySQLUserid;
            connStr.Password = MySQLPassword;
            connStr.Port = (uint)MySQLPort;
            connStr.Database = DatabaseName;
            connStr.ConnectionTimeout = 30;
            connStr.DefaultCommandTimeout = 30;
            connStr.CharacterSet = "utf8mb4";

            dbConnGUI = new MySqlConnection(connStr.ToString());
            dbCommandGUI.CommandType = CommandType.Text;
            dbCommandGUI.Connection = dbConnGUI;
        }

        private bool DBConnectGUI()
        {
            try
            {
                if (dbConnGUI.State != ConnectionState.Open)
                {
                    dbConnGUI.Open();
                }
            }
            catch (Exception e)
            {
                ErrorLog.Log(ErrorLogType.FAIL, instanceName + ": Error connecting to the database: " + e.Message);
                return false;
            }
            return true;
        }

        public bool DBDisconnectGUI()
        {
            try
            {
                dbConnGUI.Close();
            }
            catch (Exception e)
            {
                ErrorLog.Log(ErrorLogType.FAIL, instanceName + ": Error disconnecting to the database: " + e.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region Database

        /// <summary>
        /// Runs on the UI thread after each test. Success creates a new AgentStatus with the
        /// current credentials, shows the first image (green_light), sends a heartbeat and looks up
        /// dataSourceID. Failure shows the red image.
        /// </summary>
        private void ToggleDBStatus(bool ok)
        {
            dbOK = ok;
            if (ok)
            {
                agentStatus = new AgentStatus(this.MySQLServer, MySQLPort, DatabaseName, MySQLUserid, MySQLPassword);
                agentStatus.ModuleName = "Poll";

                pictureBoxDBStatus.Image = imageListStatus.Images[0];

                agentStatus.HeartBeat(true, "Reader Active", 2);

                // Stays 0 when the source lookup throws.
                dataSourceID = 0;
                try
                {
                    // Uses dbConnGUI while it is still open: both callers close it with
                    // DBDisconnectGUI only after this method returns.
                    SourceTracking sourceTracking = new SourceTracking(this.dbConnGUI, "");
                    dataSourceID = sourceTracking.GetSourceId("Poll", "Poll",SourceTracking.SourceType.Poll, "https://selvetra.com", null);
                }
                catch (Exception sourceTrackingException)
                {
                    ErrorLog.Log(ErrorLogType.FAIL, instanceName + ": " + sourceTrackingException.Message);
                }

            }
            else 
            {
                pictureBoxDBStatus.Image = imageListStatus.Images[1];
            }

            // The heartbeat timer fires every 120 seconds while the database is reported as
            // reachable.
            timerAgentStatus.Enabled = dbOK;
            // A feed run still busy restarts the timer itself when it completes.
            timerDatafeed.Enabled = dbOK && !bgWorkerDatafeed.IsBusy;
        }

        #endregion
        #region Event Handlers
        /// <summary>
        /// Copies the controls into the settings and tests on the UI thread, so the form can block
        /// for up to the 30-second connect timeout.
        /// </summary>
        private void buttonTestDBConnect_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            this.MySQLServer = textBoxMysqlServer.Text;
            this.DatabaseName = textBoxMysqlDatabase.Text;
            this.MySQLUserid = textBoxMysqlUserid.Text;
            this.MySQLPassword = textBoxMysqlPassword.Text;
            this.MySQLPort = (int)numericUpDownMySQLPort.Value;

            DBInitGUI();
            if (!DBConnectGUI())
            {
                // After a failed test dbOK is false, so any feed run still in progress does not
                // restart the timer.
                ToggleDBStatus(false);
                MessageBox.Show("Could not connect to database.");
            }
            else
            {
                ToggleDBStatus(true);
                MessageBox.Show("Successful connection to database.");
                DBDisconnectGUI();
            }

            this.Cursor = Cursors.Default;
        }

        #endregion

        private void timerDatafeed_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps the timer from ticking while the worker runs, because
            // RunWorkerAsync throws if the worker is already busy.
            timerDatafeed.Stop();
            bgWorkerDatafeed.RunWorkerAsync();
        }

        private void backgroundWorkerDatafeed_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread; if a failed test cleared dbOK meanwhile, the feed stays
            // stopped until the next successful test.
            if (dbOK) timerDatafeed.Start();
        }

        private void backgroundWorkerDatafeed_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ReadFeed();
        }

        /// <summary>
        /// Runs on the feed worker about once a second: an optional reload of the poll structure, a
        /// fetch for each poll that is due, then database writes for the polls that changed.
        /// </summary>
        private void ReadFeed()
        {
            Dictionary<int, Poll> newPollList = new Dictionary<int, Poll>();

            //
            // Load the poll structure from the database every 60 sec or so
            //
            try {
                // With lastGetPolls at MinValue the span is huge, so the first run always reloads.
                TimeSpan span = DateTime.Now - lastGetPolls;
                if (span.TotalSeconds > 60) {
                    if (lastGetPolls != DateTime.MinValue) DBDisconnect();
                    DBInit();
                    // Returning here skips the fetch and write phases for this tick; lastGetPolls
                    // is unchanged, so the next tick tries to connect again.
                    if (!DBConnect()) {
                        ErrorLog.Log(instanceName + ": Could not connect to the database");
                        return;
                    }

                    // Set before the query runs, so a failing query waits another 60 seconds while
                    // the old polls stay in use.
                    lastGetPolls = DateTime.Now;

                    dbCommand.Parameters.Clear();
                    dbCommand.CommandText = GET_POLLS;
                    using (var reader = dbCommand.ExecuteReader()) {
                        while (reader.Read()) {
                            Int32 id = reader.GetInt32(0);
                            // Rows for one poll repeat for each of its choices; only the first row
                            // creates the Poll.
                            if (!newPollList.ContainsKey(id)) {
                                newPollList.Add(id, new Poll());
                                newPollList[id].id = id;
                                newPollList[id].guid = reader.GetString(1);
                            }

                            // Fill in the choice

                            Choice choice = new Choice();
                            choice.id = reader.GetInt32(2);
                            choice.votes = reader.GetInt32(3);

                            // Dictionary.Add throws on a repeated choice ID; the outer catch then
                            // logs it and polls keeps its previous contents.
                            newPollList[id].choices.Add(choice.id, choice);
                        }
                    }

                    // Now update with any saved variables

                    foreach (var item in newPollList.Values) {
                        // Only the backoff state is carried over; vote counts come fresh from the
                        // database, and polls missing from the query are dropped.
                        if (polls.ContainsKey(item.id)) {
                            item.interval = polls[item.id].interval;
                            item.intervalIndex = polls[item.id].intervalIndex;
                        }
                    }

                    polls = newPollList;
                }
            } catch (Exception x) {
                ErrorLog.Log(ErrorLogType.FAIL, instanceName + ": " + x.Message);
            }

            //
            // Pull data from the public API
            //
            foreach (var item in polls.Values) {
                --item.intervalIndex;   // Decrement inverval every second
                if (item.intervalIndex <= 0) {
                    // Flags are cleared before the fetch so the write phase sees only this fetch's
                    // changes. If the fetch fails they stay false, and the negative intervalIndex
                    // makes the poll due again next tick.
                    item.dirty = false;
                    foreach (var c in item.choices.Values) {
                        c.dirty = false;
                    }

                    try {
                        using (var client = new WebClient()) {
                            var uri = new Uri(string.Format(URL, item.guid));

                            using (var reader = new StreamReader(client.OpenRead(uri))) {
                                // An empty body also skips the backoff update, so intervalIndex
                                // stays at or below 0 and this poll is fetched again on the next
                                // run.
                                var result = reader.ReadToEnd();
                                // An empty body skips only this poll: the remaining polls and the
                                // database step still run.
                                if (result.Length == 0) continue;

                                //
                                // Step 0:  Workout out which poll numbers are dirty
                                //
                                foreach (var choice in JObject.Parse(result)["choicesList"]) {
                                    // A missing or non-numeric field throws into the catch below,
                                    // but choices already marked dirty before it are still written
                                    // in step 1.
                                    int id = (int)choice["id"];
                                    int votes = (int)choice["votes"];
                                    // Choices the API reports that are not in the loaded rows are
                                    // ignored.
                                    if (item.choices.ContainsKey(id)) {
                                        if (item.choices[id].votes != votes) {
                                            item.choices[id].votes = votes;
                                            item.choices[id].dirty = true;
                                            item.dirty = true;
                                        }
                                    }
                                }

                                // Backoff: a change resets the wait to 1 tick; otherwise it grows
                                // by one, so unchanged fetches happen after 2, 3, 4 and more
                                // ticks.
                                if (item.dirty) {
                                    item.intervalIndex = item.interval = 1;
                                } else {
                                    item.interval++;
                                    item.intervalIndex = item.interval;
                                }

                                // Caps the wait at 60 ticks, roughly one fetch a minute for a
                                // quiet poll.
                                if (item.interval > 60) item.intervalIndex = item.interval = 60;

                            }
                        }
                    } catch (Exception x) {
                        ErrorLog.Log(ErrorLogType.FAIL, instanceName + ": " + x.Message);
                    }
                }
            }

            //
            // Step 1:  Update all dirty polls
            //
            foreach (var item in polls.Values) {
                // Each dirty poll is written in its own transaction; an exception disposes it
                // without Commit, and the other polls continue.
                if (item.dirty) {
                    try {
                        using (var transaction = dbConn.BeginTransaction()) {
                            foreach (var c in item.choices.Values) {
                                if (c.dirty) {
                                    dbCommand.CommandText = "UPDATE poll_choice SET votes=@votes WHERE ID=@id";
                                    // The shared command still holds the previous choice's
                                    // parameters, so they are cleared first.
                                    dbCommand.Parameters.Clear();
                                    dbCommand.Parameters.AddWithValue("@votes", c.votes);
                                    dbCommand.Parameters.AddWithValue("@id", c.id);
                                    dbCommand.ExecuteNonQuery();
                                }
                            }
                            transaction.Commit();
                        }
                    } catch (Exception x) {
                        ErrorLog.Log(ErrorLogType.FAIL, instanceName + ": " + x.Message);
                    }
                }
            }
        }
        private void bgWorkerLoading_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Success is not returned through the event args; the completion handler checks
            // dbConnGUI.State instead.
            DBInitGUI();
            DBConnectGUI();
        }

        /// <summary>
        /// Runs on the UI thread, so ToggleDBStatus can update the controls; the connection is
        /// closed only after the source lookup has used it.
        /// </summary>
        private void bgWorkerLoading_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (dbConnGUI.State == ConnectionState.Open)
            {
                ToggleDBStatus(true);
                DBDisconnectGUI();
            }
            else
            {
                ToggleDBStatus(false);
            }
        }

        private void textBoxInstance_TextChanged(object sender, EventArgs e)
        {
            // Keeps the window title and instanceName matched to the typed name.
            this.instanceName = this.Text = textBoxInstance.Text;
        }

        /// <summary>
        /// Reads DBLocation, DBName and DBPort from the Flow preferences. Only when all three are
        /// present and the port parses does it fill the controls and run the connection test; the
        /// user ID and password stay as typed.
        /// </summary>
        private void radButtonGetDBInfo_Click(object sender, EventArgs e)
        {
            if (textBoxFlowURL.Text.Length == 0)
            {
                MessageBox.Show("Please enter a Flow URL");
                return;
            }

            flowURL = textBoxFlowURL.Text;
            var flow = new FlowConnect(flowURL);

            if (flow != null)
            {
                var preferences = flow.GetPreferences();
                string server = preferences.GetValue("DBLocation");
                string database = preferences.GetValue("DBName");
                int port = 3306;
                string portStr = preferences.GetValue("DBPort");

                if (server.Length > 0 && database.Length > 0 && int.TryParse(portStr, out port))
                { 
                    this.textBoxMysqlServer.Text = server; 
                    this.textBoxMysqlDatabase.Text = database;
                    this.numericUpDownMySQLPort.Value = port;
                    this.radButtonTestDBConnect.PerformClick();
                }
                else
                {
                    MessageBox.Show("Couldn't get attributes from that url");
                }

            }

            else
            {
                MessageBox.Show("Couldn't get attributes from that url");
            }
        }

        /// <summary>
        /// Edits take effect in the settings at once, so the feed worker picks them up at its next
        /// reload even without a test.
        /// </summary>
        private void textBoxMysqlServer_TextChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                this.MySQLServer = textBoxMysqlServer.Text;
            }
        }

        private void textBoxMysqlDatabase_TextChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                this.DatabaseName = textBoxMysqlDatabase.Text;
            }
        }

        private void textBoxMysqlUserid_TextChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                this.MySQLUserid = textBoxMysqlUserid.Text;
            }
        }

        private void textBoxMysqlPassword_TextChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                this.MySQLPassword = textBoxMysqlPassword.Text;
            }
        }

        /// <summary>
        /// Same work as the loading worker, but its completion handles only success and leaves the
        /// status unchanged on failure.
        /// </summary>
        private void bgWorkerTestDatabase_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            DBInitGUI();
            DBConnectGUI();
        }

        private void bgWorkerTestDatabase_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (dbConnGUI.State == ConnectionState.Open){
                ToggleDBStatus(true);
                DBDisconnectGUI();
            }
        }

        private void numericUpDownMySQLPort_ValueChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                this.MySQLPort = (int)numericUpDownMySQLPort.Value;
            }
        }

        /// <summary>
        /// Runs only while dbOK, because ToggleDBStatus enables this timer together with creating
        /// agentStatus.
        /// </summary>
        private void timerAgentStatus_Tick(object sender, EventArgs e)
        {
            agentStatus.HeartBeat(true, "Reader Active", 2);
        }


        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When Globals.exit is set the form closes without asking.
            if (Globals.exit)
            {
                return;
            }

            // Answering No cancels the close; Yes lets FormMain_FormClosed send the final
            // heartbeat.
            if (MessageBox.Show("Are you sure you want to delete this instance?", "Delete Instance", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }
    }
}
