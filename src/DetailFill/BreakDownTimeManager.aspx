<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="BreakDownTimeManager.aspx.cs" Inherits="LS.DetailFill.BreakDownTimeManager" Title="Break Down Time" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblView" runat="server" Text="Line Stop Reports" />
    <asp:Label ID="lblRecently" runat="server" Text="Of the last days:" />
    <asp:TextBox ID="txtRecentlyDay" runat="server" Text="30" Columns="4" />
    <asp:Label ID="lblReportSort" runat="server" Text="Sort:" />
    <asp:DropDownList ID="ddlReportSort" runat="server">
        <asp:ListItem Text="Newest first" Value="DESC" />
        <asp:ListItem Text="Oldest first" Value="ASC" />
    </asp:DropDownList>
    <cc1:SmartImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" />
    <asp:UpdatePanel ID="uplDetailTaskList" runat="server">
        <ContentTemplate>
            <cc1:SmartGridView ID="sgvReportTask" runat="server" DataSourceID="dtsDetailTaskList" DataKeyNames="LineStopID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnSelectedIndexChanged="sgvReportTask_SelectedIndexChanged" OnPageIndexChanging="sgvReportTask_PageIndexChanging">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="LineStopID" HeaderText="LineStopID" />
                    <asp:BoundField DataField="LineName" HeaderText="Line" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="LineStopTime" HeaderText="Stop Time" />
                    <asp:BoundField DataField="StopTime" HeaderText="Break Down Time (min)" />
                    <asp:BoundField DataField="DeptName" HeaderText="Duty Department" />
                </Columns>
                <SelectedRowStyle BackColor="#FFE08C" />
                <EmptyDataTemplate>No line stops.</EmptyDataTemplate>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsDetailTaskList" runat="server" TypeName="BusinessLogic.DetailFill.DetailFillBLL" SelectMethod="GetRecentReports" OnSelecting="dtsDetailTaskList_Selecting">
                <SelectParameters>
                    <asp:ControlParameter Name="recentlyDay" ControlID="txtRecentlyDay" PropertyName="Text" Type="Int32" />
                    <asp:ControlParameter Name="sort" ControlID="ddlReportSort" PropertyName="SelectedValue" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
            <asp:RegularExpressionValidator ID="revRecentlyDay" runat="server" ControlToValidate="txtRecentlyDay" ValidationExpression="\d{1,4}" ErrorMessage="Please enter a number of days." Display="None" />
            <ajaxToolkit:ValidatorCalloutExtender ID="vceRecentlyDay" runat="server" TargetControlID="revRecentlyDay" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplOrignalData" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblOrignal" runat="server" Text="Report" />
            <asp:Panel ID="pnlReport" runat="server" Visible="false">
                <table>
                    <tr><td><asp:Label ID="lblLineStopID" runat="server" Text="LineStopID:" /></td><td><asp:TextBox ID="LineStopIDTextBox" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblLineName" runat="server" Text="Line:" /></td><td><asp:TextBox ID="LineNameTextBox" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblProductName" runat="server" Text="Product:" /></td><td><asp:TextBox ID="ProductNameTextBox" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblLineStopTime" runat="server" Text="Stop Time:" /></td><td><asp:TextBox ID="LineStopTimeTextBox" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblLineStartTime" runat="server" Text="Start Time:" /></td><td><asp:TextBox ID="LineStartTimeTextBox" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblRoundTime" runat="server" Text="Round Time (min):" /></td><td><asp:TextBox ID="RoundTimeTextBox" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblBreakDownTime" runat="server" Text="Break Down Time (min):" /></td>
                        <td><asp:TextBox ID="StopTimeTextBox" runat="server" />
                            <asp:RegularExpressionValidator ID="revBreakDownTime" runat="server" ControlToValidate="StopTimeTextBox" ValidationExpression="\d{1,6}" ErrorMessage="The break down time is a number of minutes." Display="None" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="vceBreakDownTime" runat="server" TargetControlID="revBreakDownTime" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="vcecvBreakDownTIme" runat="server" TargetControlID="cvBreakDownTime" />
                            <asp:CompareValidator ID="cvBreakDownTime" runat="server" ControlToValidate="StopTimeTextBox" Operator="DataTypeCheck" Type="Integer" ErrorMessage="The break down time is a number of minutes." Display="None" /></td></tr>
                    <tr><td><asp:Label ID="lblDeptName" runat="server" Text="Duty Department:" /></td><td><asp:TextBox ID="DeptNameTextBox" runat="server" ReadOnly="true" /></td></tr>
                </table>
                <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
            </asp:Panel>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
