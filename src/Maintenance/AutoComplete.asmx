<%@ WebService Language="C#" CodeBehind="AutoComplete.cs" Class="LS.Maintenance.AutoComplete" %>
