// Stand-ins for the maker's app-data service (Act.ActData) and the hint server's address
// (ServerExamination.BaseURL): settings from the environment, pointing at this machine by default.
// Nothing is fetched.
using System;

namespace Act
{
    public static class ActData
    {
        /// <summary>The value of ACT_&lt;KEY&gt;, else a page on this machine.</summary>
        public static string GetString(string key)
        {
            return Environment.GetEnvironmentVariable("ACT_" + key.ToUpperInvariant()) ?? "http://localhost/" + key;
        }
    }
}

public static class ServerExamination
{
    /// <summary>HINT_BASE_URL, else this machine.</summary>
    public static string BaseURL
    {
        get { return Environment.GetEnvironmentVariable("HINT_BASE_URL") ?? "http://localhost/"; }
    }
}
