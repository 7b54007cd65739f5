<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="LineStopDetailsReport.aspx.cs" Inherits="LS.ReportCenter.LineStopDetailsReport" Title="Line Stop Query" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div>
        <asp:Localize ID="Localize1" runat="server" Text="Export the selected line stop's report:" />
        <cc1:SmartImageButton ID="imgExport" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Export" ToolTip="Export" OnClick="imgExport_Click" CausesValidation="false" />
        <asp:Localize ID="Localize2" runat="server" Text="Export" />
    </div>
    <h3><asp:Label ID="lblLineStopDetails" runat="server" Text="Line Stop Query" /></h3>
    <asp:Label ID="lblQuerry" runat="server" Text="Query" />
    <table>
        <tr>
            <td><asp:Label ID="lblProductType" runat="server" Text="Product Type" /></td>
            <td>
                <asp:DropDownList ID="ddlProductType" runat="server" DataSourceID="dtsGetAllProductCategory" DataTextField="ProductTypeName" DataValueField="ProductTypeName" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlProductType_SelectedIndexChanged">
                    <asp:ListItem Text="Please Select" />
                </asp:DropDownList>
            </td>
            <td><asp:Label ID="lblProductName" runat="server" Text="Product" /></td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel5" runat="server">
                    <ContentTemplate>
                        <asp:DropDownList ID="ddlProductName" runat="server" DataSourceID="dtsGetAllProductNameBy" DataTextField="ProductName" DataValueField="ProductName" AppendDataBoundItems="true" />
                    </ContentTemplate>
                    <Triggers><asp:AsyncPostBackTrigger ControlID="ddlProductType" EventName="SelectedIndexChanged" /></Triggers>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="lblRoundTime" runat="server" Text="Round Time" /></td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="Panel1" runat="server">
                            <asp:DropDownList ID="ddlRoundTime" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRoundTime_SelectedIndexChanged">
                                <asp:ListItem Text="Please Select" /><asp:ListItem Text="&gt;" /><asp:ListItem Text="&gt;=" /><asp:ListItem Text="==" /><asp:ListItem Text="&lt;" /><asp:ListItem Text="&lt;=" />
                            </asp:DropDownList>
                            <asp:TextBox ID="txtRoundTime" runat="server" Enabled="false" />
                            <asp:Label ID="Label1" runat="server" Text="minutes" />
                            <asp:RegularExpressionValidator ID="revRoundTime" runat="server" ControlToValidate="txtRoundTime" ValidationExpression="\d+" ErrorMessage="Enter a whole number of minutes." Display="None" />
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
            <td><asp:Label ID="lblStopTime" runat="server" Text="Stop Time" /></td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel7" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="Panel2" runat="server">
                            <asp:DropDownList ID="ddlStopTime" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStopTime_SelectedIndexChanged">
                                <asp:ListItem Text="Please Select" /><asp:ListItem Text="&gt;" /><asp:ListItem Text="&gt;=" /><asp:ListItem Text="==" /><asp:ListItem Text="&lt;" /><asp:ListItem Text="&lt;=" />
                            </asp:DropDownList>
                            <asp:TextBox ID="txtStopTime" runat="server" Enabled="false" />
                            <asp:Label ID="Label3" runat="server" Text="minutes" />
                            <asp:RegularExpressionValidator ID="revStopTime" runat="server" ControlToValidate="txtStopTime" ValidationExpression="\d+" ErrorMessage="Enter a whole number of minutes." Display="None" />
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="lblStopReason" runat="server" Text="Stop Reason" /></td>
            <td>
                <asp:DropDownList ID="ddlStopReason" runat="server" DataSourceID="dtsGetAllStopReason" DataTextField="StopReasonName" DataValueField="StopReasonID" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlStopReason_SelectedIndexChanged">
                    <asp:ListItem Text="Please Select" />
                </asp:DropDownList>
            </td>
            <td><asp:Label ID="lblLineID" runat="server" Text="Line" /></td>
            <td>
                <asp:DropDownList ID="ddlLineName" runat="server" DataSourceID="dtsGetAllLineName" DataTextField="LineName" DataValueField="LineID" AppendDataBoundItems="true">
                    <asp:ListItem Text="Please Select" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="lblLineStopTime" runat="server" Text="Line Stop Time" /></td>
            <td colspan="3">
                <asp:Label ID="lblFrom" runat="server" Text="From" />
                <asp:TextBox ID="txtLineStopTime" runat="server" />
                <asp:ImageButton ID="imgStopTimeFrom" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Calendar" ToolTip="Calendar" OnClientClick="return false;" CausesValidation="false" />
                <asp:Label ID="lblTo" runat="server" Text="To" />
                <asp:TextBox ID="txtLineStopTimeTo" runat="server" />
                <asp:ImageButton ID="imgStopTimeTo" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Calendar" ToolTip="Calendar" OnClientClick="return false;" CausesValidation="false" />
                <asp:CompareValidator ID="vcLineStopTimeTo" runat="server" ControlToValidate="txtLineStopTimeTo" ControlToCompare="txtLineStopTime" Operator="GreaterThanEqual" Type="Date" ErrorMessage="The end date must not be before the start date." Display="None" />
                <asp:RegularExpressionValidator ID="revTxtLineStopTime" runat="server" ControlToValidate="txtLineStopTime" ValidationExpression="\d{4}-\d{1,2}-\d{1,2}" ErrorMessage="Enter a date as yyyy-MM-dd." Display="None" />
                <asp:RegularExpressionValidator ID="revTxtLineStopTimeTo" runat="server" ControlToValidate="txtLineStopTimeTo" ValidationExpression="\d{4}-\d{1,2}-\d{1,2}" ErrorMessage="Enter a date as yyyy-MM-dd." Display="None" />
            </td>
        </tr>
        <tr>
            <td>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate><asp:Label ID="lblSupplierName" runat="server" Text="Supplier" Visible="false" /></ContentTemplate>
                    <Triggers><asp:AsyncPostBackTrigger ControlID="ddlStopReason" EventName="SelectedIndexChanged" /></Triggers>
                </asp:UpdatePanel>
            </td>
            <td colspan="3">
                <asp:UpdatePanel ID="UpdatePanel19" runat="server">
                    <ContentTemplate>
                        <asp:TextBox ID="txtSupplierName" runat="server" Visible="false" OnTextChanged="txtSupplierName_TextChanged" />
                        <ajaxToolkit:AutoCompleteExtender ID="aceSupplierName1" runat="server" TargetControlID="txtSupplierName" ServicePath="~/Maintenance/AutoComplete.asmx" ServiceMethod="getSupplierNameList" MinimumPrefixLength="1" CompletionSetCount="10" />
                    </ContentTemplate>
                    <Triggers><asp:AsyncPostBackTrigger ControlID="ddlStopReason" EventName="SelectedIndexChanged" /></Triggers>
                </asp:UpdatePanel>
            </td>
        </tr>
    </table>
    <asp:Button ID="btnStatistics" runat="server" Text="Statistics" OnClick="btnStatistics_Click" />
    <asp:Button ID="btnQuerry" runat="server" Text="Query" OnClick="btnQuery_Click" />
    <asp:Label ID="Label2" runat="server" Text="Result" />
    <asp:UpdatePanel ID="UpdatePanel4" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <cc1:SmartGridView ID="sgvLineStopDetailList" runat="server" DataSourceID="dtsLineStopDetailsReport" Visible="false" AutoGenerateColumns="false"
                DataKeyNames="LineStopID" AllowPaging="true" PageSize="10" EmptyDataText="No record." OnPageIndexChanged="sgvLineStopDetailList_PageIndexChanged">
                <Columns>
                    <asp:BoundField DataField="LineStopID" HeaderText="Line Stop ID" />
                    <asp:BoundField DataField="LineName" HeaderText="Line" />
                    <asp:BoundField DataField="ProductTypeName" HeaderText="Product Type" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="StopReasonName" HeaderText="Stop Reason" />
                    <asp:BoundField DataField="SupplierID" HeaderText="Supplier" />
                    <asp:BoundField DataField="LineStopTime" HeaderText="Line Stop Time" />
                    <asp:BoundField DataField="LineStartTime" HeaderText="Line Start Time" />
                    <asp:BoundField DataField="RoundTime" HeaderText="Round Time" />
                    <asp:BoundField DataField="StopTime" HeaderText="Stop Time" />
                    <asp:CommandField ShowSelectButton="true" />
                </Columns>
            </cc1:SmartGridView>
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="btnQuerry" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="btnStatistics" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel6" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Label ID="lblLineStopCount" runat="server" Text="Line stops:" Visible="false" />
            <asp:TextBox ID="txtLineStopCount" runat="server" ReadOnly="true" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:ValidatorCalloutExtender ID="vceStopTime" runat="server" TargetControlID="revStopTime" />
    <ajaxToolkit:ValidatorCalloutExtender ID="vceRoundTime" runat="server" TargetControlID="revRoundTime" />
    <ajaxToolkit:ValidatorCalloutExtender ID="vceRevLineStopTime" runat="server" TargetControlID="revTxtLineStopTime" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VvceRevLineStopTimeTo" runat="server" TargetControlID="revTxtLineStopTimeTo" />
    <ajaxToolkit:ValidatorCalloutExtender ID="vceVcLineStopTimeTo" runat="server" TargetControlID="vcLineStopTimeTo" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="txtLineStopTimeTo" PopupButtonID="imgStopTimeTo" Format="yyyy-MM-dd" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtLineStopTime" PopupButtonID="imgStopTimeFrom" Format="yyyy-MM-dd" />
    <cc1:DataTableSource ID="dtsGetAllLineName" runat="server" TypeName="BusinessLogic.ReportCenter.LineStopReportBLL" SelectMethod="GetAllLineName" />
    <cc1:DataTableSource ID="dtsGetAllProductNameBy" runat="server" TypeName="BusinessLogic.ReportCenter.LineStopReportBLL" SelectMethod="GetAllProductNameBy">
        <SelectParameters><asp:ControlParameter Name="productCategory" ControlID="ddlProductType" PropertyName="SelectedValue" /></SelectParameters>
    </cc1:DataTableSource>
    <cc1:DataTableSource ID="dtsGetAllStopReason" runat="server" TypeName="BusinessLogic.ReportCenter.LineStopReportBLL" SelectMethod="GetAllStopReason" />
    <cc1:DataTableSource ID="dtsGetAllProductCategory" runat="server" TypeName="BusinessLogic.ReportCenter.LineStopReportBLL" SelectMethod="GetAllProductCategory" />
    <cc1:DataTableSource ID="dtsLineStopDetailsReport" runat="server" TypeName="BusinessLogic.ReportCenter.LineStopReportBLL" SelectMethod="GetDetailsReportByPara"
        OnSelecting="dtsLineStopDetailsReport_Selecting" OnSelected="dtsLineStopDetailsReport_Selected" />
</asp:Content>
