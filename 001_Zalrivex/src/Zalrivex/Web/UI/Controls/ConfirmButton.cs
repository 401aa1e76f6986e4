using System;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace Zalrivex.Web.UI.Controls
{

	public class ConfirmButtonBuilder : ControlBuilder
	{
	}

	public class ConfirmButtonDesigner : ControlDesigner
	{
	}

	/// <summary>
	/// This carries the button type and command data of a confirm button to event handlers.
	/// CommandName is never null by default.
	/// </summary>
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
	/// This is marked serializable because the button's state is saved in control state between
	/// postbacks. So every field, including commandArgument, must hold a serializable value.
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
