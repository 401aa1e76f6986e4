/*
 * Upload-progress control whose code-behind adds nothing of its own; page load only runs the
 * shared base behaviour.
 */
using System;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.LinqProviderCore;

namespace Zalrivex.Skyline.Web.Controls
{
public partial class WebControls_UploadProgress : Zalrivex.Skyline.Web.Controls.ControlBase
{
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
    }

}

}
