<%@ WebService Language="C#" CodeBehind="se.asmx.cs" Class="LS.ReportCenter.se" %>
