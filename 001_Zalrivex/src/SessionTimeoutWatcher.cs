/*
 * Hooks into a page's lifecycle to spot an expired session and send the user to a timeout page. On
 * Load it moves the stored session id into the previous slot and records the current one. On
 * LoadComplete, if the container asks for enforcement, a brand-new session that arrives with a
 * session cookie counts as timed out.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;

public class SessionTimeoutWatcher
{
    private ISessionContainer sessionContainer;
    private Page page;

    public SessionTimeoutWatcher(ISessionContainer sessionContainer, Page currentPage)
    {
        this.page = currentPage;
        this.sessionContainer = sessionContainer;
        // Both handlers are attached here, so the watcher must be built before the page's Load
        // event fires.
        page.Load += new EventHandler(this.setupSessionWatch);
        page.LoadComplete += new EventHandler(this.checkSession);
    }

    private void setupSessionWatch(object sender, EventArgs e)
    {
        sessionContainer.PreviousSessionId = sessionContainer.CurrentSessionId;
        sessionContainer.CurrentSessionId = page.Session.SessionID;
    }

    private void checkSession(object sender, EventArgs e)
    {
        if (sessionContainer.EnforceSessionWatch)
        {
            Boolean sessionExpired = this.IsSessionExpired();
            if (sessionExpired)
            {
                // The single-argument Redirect ends the response, so nothing after LoadComplete
                // runs for this request.
                HttpContext.Current.Response.Redirect(@"~/Timeout.aspx");
            }
        }
    }

    public bool IsSessionExpired()

    {

        // Check if new session id was generated

        if (HttpContext.Current.Session != null)

        {

            if (HttpContext.Current.Session.IsNewSession)

            {

                // If it says it is a new session, but an existing cookie exists, then it must

                // have timed out

                string cookieHeader = HttpContext.Current.Request.Headers["Cookie"];

                // The check is a substring test on the raw Cookie header, so the session cookie's
                // name appearing anywhere in it is enough.
                if ((null != cookieHeader) && (cookieHeader.IndexOf("ASP.NET_SessionId") >= 0))

                {

                    return true;

                }

            }

        }

        return false;

    }
}
