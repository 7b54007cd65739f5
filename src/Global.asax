<%@ Application Inherits="LS.Global" Language="C#" %>
