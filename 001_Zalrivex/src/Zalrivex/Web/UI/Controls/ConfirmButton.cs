/*
 * Every property reads and writes one state object, which OnInit registers as control state so
 * that SaveControlState and LoadControlState carry it across post backs. AddAttributesToRender
 * builds the element from Type and adds an onclick script that shows the confirm box. When
 * AutoPostBack is set, that script also posts back. The post back returns through
 * RaisePostBackEvent, which raises Click.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace Zalrivex.Web.UI.Controls
{
	/// <summary>
	/// A button, image or link that asks the user to confirm (the browser's confirm box with
	/// Message) before it posts back; the post back raises Click with the CommandName and
	/// CommandArgument, as the pages' ConfirmButton1_Click handlers expect. Its settings are kept
	/// in control state (ConfirmButtonControlState).
	/// </summary>
	[ControlBuilder(typeof(ConfirmButtonBuilder))]
	[Designer(typeof(ConfirmButtonDesigner))]
	[DefaultEvent("Click")]
	[ParseChildren(true)]
	[PersistChildren(false)]
	public class ConfirmButton : WebControl, IPostBackEventHandler
	{
		/// <summary>
		/// Defaults for a new control; on post back LoadControlState replaces this whole object
		/// with the saved one.
		/// </summary>
		private ConfirmButtonControlState state = new ConfirmButtonControlState
		{
			type = ButtonType.Button,
			commandName = string.Empty,
			autoPostBack = true,
			enableViewState = true
		};

		/// <summary>
		/// With no handler attached, a post back from this control does nothing.
		/// </summary>
		public event CommandEventHandler Click;

		public string Tag
		{
			get { return this.state.tag; }
			set { this.state.tag = value; }
		}

		public ButtonType Type
		{
			get { return this.state.type; }
			set { this.state.type = value; }
		}

		public string Message
		{
			get { return this.state.message; }
			set { this.state.message = value; }
		}

		public string Text
		{
			get { return this.state.text; }
			set { this.state.text = value; }
		}

		public string ImageUrl
		{
			get { return this.state.imageurl; }
			set { this.state.imageurl = value; }
		}

		public override string ToolTip
		{
			get { return this.state.tooltip; }
			set { this.state.tooltip = value; }
		}

		public string AlternativeText
		{
			get { return this.state.alternativeText; }
			set { this.state.alternativeText = value; }
		}

		public string CommandName
		{
			get { return this.state.commandName; }
			// Null is stored as an empty string.
			set { this.state.commandName = value ?? string.Empty; }
		}

		public object CommandArgument
		{
			get { return this.state.commandArgument; }
			set { this.state.commandArgument = value; }
		}

		public bool AutoPostBack
		{
			get { return this.state.autoPostBack; }
			set { this.state.autoPostBack = value; }
		}

		protected override HtmlTextWriterTag TagKey
		{
			// Button and Image both render as input; AddAttributesToRender sets their type
			// attribute.
			get { return this.Type == ButtonType.Link ? HtmlTextWriterTag.A : HtmlTextWriterTag.Input; }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// Without this registration SaveControlState and LoadControlState are not called, and
			// all settings would be lost on post back.
			this.Page.RegisterRequiresControlState(this);
		}

		protected override object SaveControlState()
		{
			// Copied in so that LoadControlState can restore EnableViewState along with the other
			// settings.
			this.state.enableViewState = this.EnableViewState;
			return this.state;
		}

		protected override void LoadControlState(object savedState)
		{
			// A null or differently typed saved state leaves the current values in place.
			ConfirmButtonControlState saved = savedState as ConfirmButtonControlState;
			if (saved != null)
			{
				this.state = saved;
				this.EnableViewState = saved.enableViewState;
			}
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			if (this.Type == ButtonType.Button)
			{
				// An input of type button does not submit the form by itself, so only the onclick
				// script can post back.
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, this.Text ?? string.Empty);
			}
			else if (this.Type == ButtonType.Image)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "image");
				// ResolveClientUrl turns an app-relative path such as ~/img/del.png into a URL the
				// browser can use from this page.
				writer.AddAttribute(HtmlTextWriterAttribute.Src, this.ResolveClientUrl(this.ImageUrl ?? string.Empty));
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, this.AlternativeText ?? string.Empty);
			}
			else
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
			}
			if (!string.IsNullOrEmpty(this.ToolTip))
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Title, this.ToolTip);
			}

			// Cancelling the confirm box stops here; confirming posts back only with AutoPostBack.
			string script = "if (!confirm('" + HttpUtility.JavaScriptStringEncode(this.Message ?? string.Empty) + "')) return false;";
			// Example: with Message "Delete?" and AutoPostBack true, onclick becomes if
			// (!confirm('Delete?')) return false;__doPostBack(...);return false;
			if (this.AutoPostBack)
			{
				// The empty argument reaches RaisePostBackEvent, which ignores it.
				script += this.Page.ClientScript.GetPostBackEventReference(this, string.Empty) + ";";
			}
			// The final return false blocks the default action, which would otherwise submit the
			// form for an image input or follow "#" for a link.
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, script + "return false;");
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (this.Type == ButtonType.Link)
			{
				// Input elements carry their text in attributes instead, so only the link writes
				// inner text.
				writer.WriteEncodedText(this.Text ?? string.Empty);
			}
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			if (this.Click != null)
			{
				// CommandName and CommandArgument come from the restored control state, as they
				// were when the button was last rendered.
				this.Click(this, new CommandEventArgs(this.CommandName, this.CommandArgument));
			}
		}
	}


	/// <summary>
	/// Adds nothing to ControlBuilder; ConfirmButton names it in its ControlBuilder attribute.
	/// </summary>
	public class ConfirmButtonBuilder : ControlBuilder
	{
	}

	public class ConfirmButtonDesigner : ControlDesigner
	{
	}

	public class ConfirmButtonEventArgs : EventArgs
	{
		private ButtonType type;
		private string commandName = string.Empty;
		private object commandArgument;

		public ButtonType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}

		public string CommandName
		{
			get { return this.commandName; }
			set { this.commandName = value; }
		}

		public object CommandArgument
		{
			get { return this.commandArgument; }
			set { this.commandArgument = value; }
		}
	}

	/// <summary>
	/// Serializable because the object returned by SaveControlState is written into the page's
	/// hidden state.
	/// </summary>
	[Serializable]
	public class ConfirmButtonControlState
	{
		internal string tag;
		internal ButtonType type;
		internal string message;
		internal string text;
		internal string imageurl;
		internal string tooltip;
		internal string alternativeText;
		internal string commandName;
		internal object commandArgument;
		internal bool autoPostBack;
		internal bool enableViewState;
	}
}
