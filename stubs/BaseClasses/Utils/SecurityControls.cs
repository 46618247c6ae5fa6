// Stand-in for the missing runtime library "BaseClasses": the role check of the menu (no sign-in service is rebuilt;
// the roles are those of the user the request is signed in as).
using System.Collections;
using System.Web;

namespace BaseClasses.Utils
{
    public static class SecurityControls
    {
        /// <summary>Whether the signed-in user has one of the roles; the role "*" is every user.</summary>
        public static bool IsUserInRole(HttpContext c, IList roles)
        {
            bool signedIn = c != null && c.User != null && c.User.Identity != null && c.User.Identity.IsAuthenticated;
            foreach (object o in roles)
            {
                string role = o == null ? "" : o.ToString().Trim();
                if (role == "*") return true;
                if (signedIn && role.Length > 0 && c.User.IsInRole(role)) return true;
            }
            return false;
        }
    }
}
