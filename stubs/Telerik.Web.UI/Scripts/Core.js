// Stand-in for Telerik's client script Telerik.Web.UI.Common.Core.js: empty, the stand-in controls need no client script.
