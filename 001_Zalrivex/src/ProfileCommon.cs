/*
 * Typed wrapper over the ASP.NET profile. Each property reads or writes one named profile value
 * through GetPropertyValue and SetPropertyValue and casts it to string, so where the data is
 * stored is left to the configured profile provider. GetProfile loads the profile of another user
 * by name.
 */
using System.Configuration.Provider;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.Debug;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

/// <summary>
/// Grabs profile datafrom DB
/// </summary>

 
    public class ProfileCommon: ProfileBase
    {
        /// <summary>
        /// Edit state is held as a string, not a bool, so callers compare text values.
        /// </summary>
        public virtual string IsInEdit 
        {
            // The key must match a property defined in the profile configuration, or the lookup
            // throws.
            get { return ((string)(this.GetPropertyValue("IsInEdit"))); }
            set { this.SetPropertyValue("IsInEdit", value); }
        }

        public virtual string UserCulture
        {
            get { return ((string)(this.GetPropertyValue("UserCulture"))); }
            set { this.SetPropertyValue("UserCulture", value); }
        }

        

        public virtual string QuoteView
        {
            get { return ((string)(this.GetPropertyValue("QuoteView"))); }
            set { this.SetPropertyValue("QuoteView", value); }
        }

        public virtual string DefaultLibrary
        {
            get { return ((string)(this.GetPropertyValue("DefaultLibrary"))); }
            set { this.SetPropertyValue("DefaultLibrary", value); }
        }

        public virtual string LibraryView
        {
            get { return ((string)(this.GetPropertyValue("LibraryView"))); }
            set { this.SetPropertyValue("LibraryView", value); }
        }

        public virtual string DefaultDriverUploadLibrary
        {
            get { return ((string)(this.GetPropertyValue("DefaultDriverUploadLibrary"))); }
            set { this.SetPropertyValue("DefaultDriverUploadLibrary", value); }
        }


        /// <summary>
        /// ProfileBase.Create builds an instance of the configured profile type for that user. The
        /// cast succeeds only when that type is this class or derives from it.
        /// </summary>
        public virtual ProfileCommon GetProfile(string username)
        {
            return ((ProfileCommon)(ProfileBase.Create(username)));
        }
    }
