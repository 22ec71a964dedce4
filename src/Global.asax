<%@ Application Inherits="Urbans.MvcApplication" Language="C#" %>
