<%@ Application Codebehind="Global.asax.cs" Inherits="Chinook.Web.MvcApplication" Language="C#" %>
