/*
 * Event arguments that carry the active LinkClicked value, the Telerik RadButton that raised the
 * click and the original EventArgs, all fixed in the constructor and exposed through read-only
 * properties.
 */
using System;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Controls
{
    public class CheckHeaderEventArgs : EventArgs
    {
        protected RadButton _button;
        protected LinkButton _linkbutton;
        protected EventArgs _e;
        protected LinkClicked _l;

        public CheckHeaderEventArgs(LinkClicked l, RadButton sender, EventArgs args)
        {
            _l = l;
            _button = sender;
            _e = args;
        }

        public LinkClicked ActiveLink
        {
            get { return _l; }
        }

        public RadButton Button
        {
            get { return _button; }
        }

        public EventArgs e
        {
            get { return _e; }
        }
    }
}
