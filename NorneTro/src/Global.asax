<%@ Application Codebehind="Global.asax.cs" Inherits="NorneTro.MvcApplication" Language="C#" %>
