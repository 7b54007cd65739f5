<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="LineStopDetailsReport1.aspx.cs" Inherits="LS.ReportCenter.LineStopDetailsReport1" Title="Line Stop Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <CR:CrystalReportSource ID="CrystalReportSource1" runat="server" />
    <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" ReportSourceID="CrystalReportSource1" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" />
</asp:Content>
