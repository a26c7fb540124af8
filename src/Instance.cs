namespace dummyReader
{
    /// <summary>
    /// The settings of one reader window, as FormMain.GetInstance() gives them and
    /// FormMain.Settings(Instance) takes them.
    /// </summary>
    public class Instance
    {
        public string name;
        public string MySQLServer;
        public string MySQLUserid;
        public string MySQLPassword;
        public int MySQLPort;
        public string DatabaseName;
        public string flowURL;
    }
}
