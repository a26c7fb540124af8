// Working replacement for the maker's ReaderUtils library, which can't be had: only the members
// that FormMain calls. AgentStatus keeps one row per module in the agent_status table
// (stubs/tables.sql) of the reader's database.
using System;

using BLSoft;
using MySql.Data.MySqlClient;

namespace ReaderUtils
{
    public class AgentStatus
    {
        private readonly string connectionString;

        public string ModuleName { get; set; }

        public AgentStatus(string server, int port, string database, string userid, string password)
        {
            var connStr = new MySqlConnectionStringBuilder();
            connStr.Server = server;
            connStr.Port = (uint)port;
            connStr.Database = database;
            connStr.UserID = userid;
            connStr.Password = password;
            connStr.CharacterSet = "utf8mb4";
            connectionString = connStr.ToString();
        }

        /// <summary>
        /// Records the beat: active, the status text, the minutes until the next beat is due and
        /// the time. A failure is logged, not thrown.
        /// </summary>
        public void HeartBeat(bool active, string status, int minutes)
        {
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("INSERT INTO agent_status (module, active, status, minutes, updated) VALUES (@module, @active, @status, @minutes, NOW()) " +
                    "ON DUPLICATE KEY UPDATE active=@active, status=@status, minutes=@minutes, updated=NOW()", connection))
                {
                    command.Parameters.AddWithValue("@module", ModuleName);
                    command.Parameters.AddWithValue("@active", active);
                    command.Parameters.AddWithValue("@status", status);
                    command.Parameters.AddWithValue("@minutes", minutes);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                ErrorLog.Log(ErrorLogType.FAIL, ModuleName + ": Could not send the heartbeat: " + e.Message);
            }
        }
    }
}
