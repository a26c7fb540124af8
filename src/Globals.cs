namespace dummyReader
{
    /// <summary>
    /// Set when the whole application is exiting, so FormMain closes without asking.
    /// </summary>
    public static class Globals
    {
        public static bool exit;
    }
}
