<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="LS.Default" Title="Home" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>My Tasks</h3>
    <asp:Panel ID="pnlActionTask" runat="server" Width="460px" />
</asp:Content>
