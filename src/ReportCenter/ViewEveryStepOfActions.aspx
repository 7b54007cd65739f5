<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="ViewEveryStepOfActions.aspx.cs" Inherits="LS.ReportCenter.ViewEveryStepOfActions" Title="Every Step Of Actions" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Label ID="lblViewEveryActions" runat="server" Text="Every Step Of Actions" /></h3>
    <asp:Label ID="lblQuerry" runat="server" Text="Query" />
    <table>
        <tr>
            <td><asp:Label ID="lblStopReason" runat="server" Text="Stop Reason" /></td>
            <td>
                <asp:DropDownList ID="ddlStopReason" runat="server" DataSourceID="dtsGetAllStopReason" DataTextField="StopReasonName" DataValueField="StopReasonID" AppendDataBoundItems="true" OnSelectedIndexChanged="ddlStopReason_SelectedIndexChanged">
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
                        <asp:DropDownList ID="ddlProductName" runat="server" DataSourceID="dtsGetAllProductNameBy" DataTextField="ProductName" DataValueField="ProductName" AppendDataBoundItems="true">
                            <asp:ListItem Text="Please Select" />
                        </asp:DropDownList>
                    </ContentTemplate>
                    <Triggers><asp:AsyncPostBackTrigger ControlID="ddlProductType" EventName="SelectedIndexChanged" /></Triggers>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="lblCurrState" runat="server" Text="Current State" /></td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <asp:DropDownList ID="ddlCurrentState" runat="server" DataSourceID="dtsGetAllActionState" DataTextField="StateName" DataValueField="State" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrentState_SelectedIndexChanged">
                            <asp:ListItem Text="All" Value="0" />
                        </asp:DropDownList>
                    </ContentTemplate>
                    <Triggers><asp:AsyncPostBackTrigger ControlID="rblIsFinished" EventName="SelectedIndexChanged" /></Triggers>
                </asp:UpdatePanel>
            </td>
            <td><asp:Label ID="lblIsFinished" runat="server" Text="Finished" /></td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <asp:RadioButtonList ID="rblIsFinished" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rblIsFinished_SelectedIndexChanged">
                            <asp:ListItem Text="Finished" Value="1" />
                            <asp:ListItem Text="Not Finished" Value="0" Selected="True" />
                        </asp:RadioButtonList>
                    </ContentTemplate>
                    <Triggers><asp:AsyncPostBackTrigger ControlID="ddlCurrentState" EventName="SelectedIndexChanged" /></Triggers>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="lblLineStopID" runat="server" Text="Line Stop ID" /></td>
            <td>
                <asp:TextBox ID="txtLineStopId" runat="server" />
                <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender1" runat="server" TargetControlID="txtLineStopId" ServicePath="~/Maintenance/AutoComplete.asmx" ServiceMethod="GetAllLineStopID" MinimumPrefixLength="1" CompletionSetCount="10" />
            </td>
            <td><asp:Label ID="lblLineStopTime" runat="server" Text="Line Stop Time" /></td>
            <td>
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
    </table>
    <asp:Button ID="btnQuerry" runat="server" Text="Query" OnClick="btnQuerry_Click" />
    <asp:Label ID="Label2" runat="server" Text="Line Stops" />
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <cc1:SmartGridView ID="sgvGetAllInfoByParameter" runat="server" DataSourceID="dtsGetAllInfoByQueryParameter" AutoGenerateColumns="false"
                DataKeyNames="LineStopID" AllowPaging="true" PageSize="10" EmptyDataText="No record."
                OnSelectedIndexChanged="sgvGetAllInfoByParameter_SelectedIndexChanged" OnDataBound="sgvGetAllInfoByParameter_DataBound" OnPageIndexChanged="sgvGetAllInfoByParameter_PageIndexChanged">
                <Columns>
                    <asp:BoundField DataField="LineStopID" HeaderText="Line Stop ID" />
                    <asp:BoundField DataField="LineName" HeaderText="Line" />
                    <asp:BoundField DataField="ProductTypeName" HeaderText="Product Type" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="StopReasonName" HeaderText="Stop Reason" />
                    <asp:BoundField DataField="LineStopTime" HeaderText="Line Stop Time" />
                    <asp:BoundField DataField="CurrState" HeaderText="Step Done" />
                    <asp:CommandField ShowSelectButton="true" />
                </Columns>
            </cc1:SmartGridView>
        </ContentTemplate>
        <Triggers><asp:AsyncPostBackTrigger ControlID="btnQuerry" EventName="Click" /></Triggers>
    </asp:UpdatePanel>
    <asp:Label ID="Label1" runat="server" Text="Steps" />
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <asp:FormView ID="fvFirstStepsOfAction" runat="server" DataSourceID="dtsFirstSteps" Visible="false" HeaderText="1. Detail Fill" EmptyDataText="No record." OnDataBound="fvFirstStepsOfAction_DataBound">
                <ItemTemplate>
                    Line Stop ID: <%# Eval("LineStopID") %><br />
                    Line: <%# Eval("LineName") %>; Product: <%# Eval("ProductTypeName") %> / <%# Eval("ProductName") %><br />
                    Stopped: <%# Eval("LineStopTime") %>; Started: <%# Eval("LineStartTime") %>; Round Time: <%# Eval("RoundTime") %>; Stop Time: <%# Eval("StopTime") %><br />
                    Stop Reason: <%# Eval("StopReason") %>; Suppliers: <%# Eval("Suppliers") %><br />
                    Duty Dept: <%# Eval("DeptName") %>; Filled by: <%# Eval("Filler") %> at <%# Eval("FillLineStopDetailsInfoTime") %><br />
                    Step Done: <asp:Label ID="CurrStateLabel" runat="server" Text='<%# Eval("CurrState") %>' />; Closed: <%# Eval("IsClosed") %>
                </ItemTemplate>
            </asp:FormView>
            <asp:FormView ID="fvSecondStepsOfAction" runat="server" DataSourceID="dtsSecondSteps" Visible="false" HeaderText="2. Team Build" EmptyDataText="No record." OnDataBound="fvSecondStepsOfAction_DataBound">
                <ItemTemplate>
                    Team Leader: <%# Eval("TeamLeader") %><br />
                    Members: <%# Eval("Members") %>
                </ItemTemplate>
            </asp:FormView>
            <asp:FormView ID="fvThirdStepsOfAction" runat="server" DataSourceID="dtsThirdSteps" Visible="false" HeaderText="3. Work Around" EmptyDataText="No record.">
                <ItemTemplate>
                    Work Around: <%# Eval("RoundContent") %><br />
                    By: <%# Eval("RoundUser") %> at <%# Eval("UpdateTime") %>
                </ItemTemplate>
            </asp:FormView>
            <asp:FormView ID="fvForthStepsOfAction" runat="server" DataSourceID="dtsForthSteps" Visible="false" HeaderText="4. Reason Analysis" EmptyDataText="No record." AllowPaging="true" OnPageIndexChanging="fvForthStepsOfAction_PageIndexChanging">
                <ItemTemplate>
                    Analysis <%# Eval("AnalysisID") %> (version <%# Eval("HistoryVersion") %>, <%# Eval("StateName") %>) for <%# Eval("StopReasonName") %>: <%# Eval("AnalysisContent") %><br />
                    Type: <%# Eval("AnalysisCategory") %>; By: <%# Eval("AnalysisUser") %> at <%# Eval("UpdateTime") %>
                </ItemTemplate>
            </asp:FormView>
            <asp:FormView ID="fvFirthStepsOfAction" runat="server" DataSourceID="dtsFiveSteps" Visible="false" HeaderText="5. Prevent Measure" EmptyDataText="No record." AllowPaging="true">
                <ItemTemplate>
                    Measure <%# Eval("PreventID") %> of analysis <%# Eval("AnalysisID") %> (version <%# Eval("HistoryVersion") %>, <%# Eval("StateName") %>) for <%# Eval("StopReasonName") %>: <%# Eval("PreventContent") %><br />
                    Type: <%# Eval("PreventCategory") %>; By: <%# Eval("PreventUser") %> at <%# Eval("UpdateTime") %>; Expected: <%# Eval("PreFinishedDate") %>; Finished: <%# Eval("FinishedDate") %>
                </ItemTemplate>
            </asp:FormView>
            <asp:FormView ID="fvSixStepsOfAction" runat="server" DataSourceID="dtsSixSteps" Visible="false" HeaderText="6. Effect Track" EmptyDataText="No record." AllowPaging="true">
                <ItemTemplate>
                    Tracking <%# Eval("TrackID") %>: <%# Eval("Verdict") %>; <%# Eval("TrackContent") %><br />
                    By: <%# Eval("TrackUser") %> at <%# Eval("TrackTime") %>
                </ItemTemplate>
            </asp:FormView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <cc1:DataTableSource ID="dtsSixSteps" runat="server" TypeName="BusinessLogic.ReportCenter.ViewEveryStepOfActions" SelectMethod="GetSixSteps" OnSelecting="dtsSixSteps_Selecting" />
    <cc1:DataTableSource ID="dtsFiveSteps" runat="server" TypeName="BusinessLogic.ReportCenter.ViewEveryStepOfActions" SelectMethod="GetFiveSteps" OnSelecting="dtsFiveSteps_Selecting" />
    <cc1:DataTableSource ID="dtsThirdSteps" runat="server" TypeName="BusinessLogic.ReportCenter.ViewEveryStepOfActions" SelectMethod="GetThirdSteps" OnSelecting="dtsThirdSteps_Selecting" />
    <cc1:DataTableSource ID="dtsSecondSteps" runat="server" TypeName="BusinessLogic.ReportCenter.ViewEveryStepOfActions" SelectMethod="GetSecondSteps" OnSelecting="dtsSecondSteps_Selecting" />
    <cc1:DataTableSource ID="dtsFirstSteps1" runat="server" />
    <cc1:DataTableSource ID="dtsFirstSteps" runat="server" TypeName="BusinessLogic.ReportCenter.ViewEveryStepOfActions" SelectMethod="GetFirstSteps" OnSelecting="dtsFirstSteps_Selecting" />
    <cc1:DataTableSource ID="dtsGetAllInfoByQueryParameter" runat="server" TypeName="BusinessLogic.ReportCenter.ViewEveryStepOfActions" SelectMethod="GetAllInfoByQueryParameter" OnSelecting="dtsGetAllInfoByQueryParameter_Selecting">
        <SelectParameters><asp:Parameter Name="aa" /></SelectParameters>
    </cc1:DataTableSource>
    <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtLineStopTime" PopupButtonID="imgStopTimeFrom" Format="yyyy-MM-dd" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="txtLineStopTimeTo" PopupButtonID="imgStopTimeTo" Format="yyyy-MM-dd" />
    <ajaxToolkit:ValidatorCalloutExtender ID="vceVcLineStopTimeTo" runat="server" TargetControlID="vcLineStopTimeTo" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VvceRevLineStopTimeTo" runat="server" TargetControlID="revTxtLineStopTimeTo" />
    <ajaxToolkit:ValidatorCalloutExtender ID="vceRevLineStopTime" runat="server" TargetControlID="revTxtLineStopTime" />
    <cc1:DataTableSource ID="dtsGetAllActionState" runat="server" TypeName="BusinessLogic.ReportCenter.ViewEveryStepOfActions" SelectMethod="GetAllActionState" />
    <cc1:DataTableSource ID="dtsGetAllStopReason" runat="server" TypeName="BusinessLogic.ReportCenter.LineStopReportBLL" SelectMethod="GetAllStopReason" />
    <cc1:DataTableSource ID="dtsGetAllProductNameBy" runat="server" TypeName="BusinessLogic.ReportCenter.LineStopReportBLL" SelectMethod="GetAllProductNameBy">
        <SelectParameters><asp:ControlParameter Name="productCategory" ControlID="ddlProductType" PropertyName="SelectedValue" /></SelectParameters>
    </cc1:DataTableSource>
    <cc1:DataTableSource ID="dtsGetAllProductCategory" runat="server" TypeName="BusinessLogic.ReportCenter.LineStopReportBLL" SelectMethod="GetAllProductCategory" />
    <cc1:DataTableSource ID="dtsGetAllLineName" runat="server" TypeName="BusinessLogic.ReportCenter.LineStopReportBLL" SelectMethod="GetAllLineName" />
    <cc1:DataTableSource ID="dtsForthSteps" runat="server" TypeName="BusinessLogic.ReportCenter.ViewEveryStepOfActions" SelectMethod="GetForthSteps" OnSelecting="dtsForthSteps_Selecting" />
</asp:Content>
