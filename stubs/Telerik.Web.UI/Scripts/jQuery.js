// Stand-in for Telerik's client script Telerik.Web.UI.Common.jQuery.js: empty, the stand-in controls need no client script.
