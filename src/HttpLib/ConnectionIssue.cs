using System.Net;

namespace HttpLib
{
    /// <summary>
    /// Method used by HttpLib to report connection issues back to the caller.
    /// </summary>
    /// <param name="ex">The exception indicating the connection issue.</param>
    public delegate void ConnectionIssue(WebException ex);


}
