// Working replacement for the maker's BLSoft library, which can't be had: only the members that
// FormMain calls. ErrorLog writes a log file, SourceTracking keeps the data_source table
// (stubs/tables.sql) and FlowConnect reads a Flow server's preferences over HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;

namespace BLSoft
{
    public enum ErrorLogType { FAIL }

    /// <summary>
    /// Appends each entry, with its time and type, to ErrorLog.txt beside the program.
    /// </summary>
    public static class ErrorLog
    {
        private static readonly object locker = new object();

        private static string FileName => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt");

        /// <summary>An entry without a type is logged as a failure, as its callers report one.</summary>
        public static void Log(string message)
        {
            Log(ErrorLogType.FAIL, message);
        }

        public static void Log(ErrorLogType type, string message)
        {
            lock (locker)
            {
                File.AppendAllText(FileName, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {type}: {message}{Environment.NewLine}");
            }
        }
    }

    /// <summary>
    /// Finds a data source in the data_source table through the open connection it is handed,
    /// and adds it when missing. tablePrefix goes before the table's name.
    /// </summary>
    public class SourceTracking
    {
        public enum SourceType { Poll }

        private readonly MySqlConnection connection;
        private readonly string table;

        public SourceTracking(MySqlConnection connection, string tablePrefix)
        {
            this.connection = connection;
            table = tablePrefix + "data_source";
        }

        public int GetSourceId(string name, string group, SourceType type, string url, string details)
        {
            using (var command = new MySqlCommand("SELECT ID FROM " + table + " WHERE name=@name AND sourceGroup=@group AND type=@type", connection))
            {
                command.Parameters.AddWithValue("@name", name);
                command.Parameters.AddWithValue("@group", group);
                command.Parameters.AddWithValue("@type", type.ToString());
                object id = command.ExecuteScalar();
                if (id != null) return Convert.ToInt32(id);

                command.CommandText = "INSERT INTO " + table + " (name, sourceGroup, type, url, details) VALUES (@name, @group, @type, @url, @details)";
                command.Parameters.AddWithValue("@url", url);
                command.Parameters.AddWithValue("@details", details);
                command.ExecuteNonQuery();
                return (int)command.LastInsertedId;
            }
        }
    }

    /// <summary>
    /// A Flow server's preferences: the JSON object at {flowURL}/preferences, read over HTTP.
    /// </summary>
    public class FlowConnect
    {
        private readonly string url;

        public FlowConnect(string flowURL)
        {
            url = (flowURL.Contains("://") ? flowURL : "http://" + flowURL).TrimEnd('/') + "/preferences";
        }

        /// <summary>An unreachable server or an unreadable answer gives no preferences.</summary>
        public Preferences GetPreferences()
        {
            var values = new Dictionary<string, string>();
            try
            {
                using (var client = new WebClient())
                {
                    foreach (var pair in JObject.Parse(client.DownloadString(url)))
                    {
                        values[pair.Key] = (string)pair.Value;
                    }
                }
            }
            catch (Exception e)
            {
                ErrorLog.Log(ErrorLogType.FAIL, "Could not read the Flow preferences from " + url + ": " + e.Message);
            }
            return new Preferences(values);
        }
    }

    public class Preferences
    {
        private readonly Dictionary<string, string> values;

        public Preferences(Dictionary<string, string> values)
        {
            this.values = values;
        }

        /// <summary>"" for a name that is missing.</summary>
        public string GetValue(string name)
        {
            string value;
            return values.TryGetValue(name, out value) && value != null ? value : "";
        }
    }
}
