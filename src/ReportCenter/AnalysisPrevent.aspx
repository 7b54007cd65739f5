<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="AnalysisPrevent.aspx.cs" Inherits="LS.ReportCenter.AnalysisPrevent" Title="Analysis Prevent Query" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Label ID="lblProductManager" runat="server" Text="Analysis Prevent Query" /></h3>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblQuery" runat="server" Text="Query" />
            <table>
                <tr>
                    <td><asp:Label ID="lblStopReason" runat="server" Text="Stop Reason" /></td>
                    <td>
                        <asp:DropDownList ID="ddlStopReason" runat="server" DataSourceID="dtsGetStopReason" DataTextField="StopReasonName" DataValueField="StopReasonID" AppendDataBoundItems="true">
                            <asp:ListItem Text="All" Value="0" />
                        </asp:DropDownList>
                    </td>
                    <td><asp:Label ID="lblAnalysisType" runat="server" Text="Analysis Type" /></td>
                    <td>
                        <asp:DropDownList ID="ddlAnalysisType" runat="server" DataSourceID="dtsGetAnalysisCategory" DataTextField="AnalysisTypeName" DataValueField="AnalysisTypeName" AppendDataBoundItems="true">
                            <asp:ListItem Text="All" Value="0" />
                        </asp:DropDownList>
                    </td>
                    <td><asp:Label ID="lblPreventType" runat="server" Text="Prevent Type" /></td>
                    <td>
                        <asp:DropDownList ID="ddlPreventType" runat="server" DataSourceID="dtsGetPreventCategory" DataTextField="PreventTypeName" DataValueField="PreventTypeName" AppendDataBoundItems="true">
                            <asp:ListItem Text="All" Value="0" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblLineStopTime" runat="server" Text="Line Stop Time" /></td>
                    <td colspan="3">
                        <asp:Label ID="lblFrom" runat="server" Text="From" />
                        <asp:TextBox ID="txtLineStopTimeFrom" runat="server" />
                        <asp:ImageButton ID="imgStopTimeFrom" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Calendar" ToolTip="Calendar" OnClientClick="return false;" CausesValidation="false" />
                        <asp:Label ID="lblTo" runat="server" Text="To" />
                        <asp:TextBox ID="txtLineStopTimeTo" runat="server" />
                        <asp:ImageButton ID="imgStopTimeTo" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Calendar" ToolTip="Calendar" OnClientClick="return false;" CausesValidation="false" />
                        <asp:CompareValidator ID="cvLineStopTime" runat="server" ControlToValidate="txtLineStopTimeTo" ControlToCompare="txtLineStopTimeFrom" Operator="GreaterThanEqual" Type="Date" ErrorMessage="The end date must not be before the start date." Display="None" />
                        <asp:RegularExpressionValidator ID="revLineStopTimeFrom" runat="server" ControlToValidate="txtLineStopTimeFrom" ValidationExpression="\d{4}-\d{1,2}-\d{1,2}" ErrorMessage="Enter a date as yyyy-MM-dd." Display="None" />
                        <asp:RegularExpressionValidator ID="revLineStopTimeTo" runat="server" ControlToValidate="txtLineStopTimeTo" ValidationExpression="\d{4}-\d{1,2}-\d{1,2}" ErrorMessage="Enter a date as yyyy-MM-dd." Display="None" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtLineStopTimeFrom" PopupButtonID="imgStopTimeFrom" Format="yyyy-MM-dd" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="txtLineStopTimeTo" PopupButtonID="imgStopTimeTo" Format="yyyy-MM-dd" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="vceLineStopTime" runat="server" TargetControlID="cvLineStopTime" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="vceLineStopTimeFrom" runat="server" TargetControlID="revLineStopTimeFrom" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="vceLineStopTimeTo" runat="server" TargetControlID="revLineStopTimeTo" />
                    </td>
                    <td><asp:Label ID="lblTrack" runat="server" Text="Track Effect" /></td>
                    <td>
                        <asp:RadioButtonList ID="rblTrackEffect" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Text="Passed" Value="0" />
                            <asp:ListItem Text="Not Passed" Value="1" />
                            <asp:ListItem Text="All" Value="2" Selected="True" />
                        </asp:RadioButtonList>
                    </td>
                </tr>
            </table>
            <asp:Button ID="btnQuerry" runat="server" Text="Query" OnClick="btnQuery_Click" />
            <cc1:SmartGridView ID="sgvGetAnalysisPrvent" runat="server" DataSourceID="dtsGetQuerryResult" Visible="false" AutoGenerateColumns="false"
                DataKeyNames="IsAgree" AllowPaging="true" PageSize="10" EmptyDataText="No record."
                OnSelectedIndexChanged="sgvGetAnalysisPrvent_SelectedIndexChanged" OnSelectedIndexChanging="sgvGetAnalysisPrvent_SelectedIndexChanging" OnPageIndexChanged="sgvGetAnalysisPrvent_PageIndexChanged">
                <Columns>
                    <asp:BoundField DataField="LineStopID" HeaderText="Line Stop ID" />
                    <asp:BoundField DataField="TrackID" HeaderText="Track ID" />
                    <asp:BoundField DataField="TrackContent" HeaderText="Track Content" />
                    <asp:BoundField DataField="AnalysisID" HeaderText="Analysis ID" />
                    <asp:BoundField DataField="AnalysisContent" HeaderText="Analysis" />
                    <asp:BoundField DataField="AnalysisHistoryVersion" HeaderText="Analysis History" />
                    <asp:BoundField DataField="StopReasonName" HeaderText="Stop Reason" />
                    <asp:BoundField DataField="AnalysisCategory" HeaderText="Analysis Type" />
                    <asp:BoundField DataField="PreventID" HeaderText="Prevent ID" />
                    <asp:BoundField DataField="PreventContent" HeaderText="Prevention" />
                    <asp:BoundField DataField="PreventHistroyVersion" HeaderText="Prevention History" />
                    <asp:BoundField DataField="TrackTime" HeaderText="Track Time" />
                    <asp:BoundField DataField="PreventCategory" HeaderText="Prevent Type" />
                    <asp:BoundField DataField="TrackUser" HeaderText="Tracker" />
                    <asp:BoundField DataField="PreventUser" HeaderText="Prevention By" />
                    <asp:BoundField DataField="AnalysisUser" HeaderText="Analysis By" />
                    <asp:CommandField ShowSelectButton="true" />
                </Columns>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsGetQuerryResult" runat="server" TypeName="BusinessLogic.ReportCenter.AnalysisPreventQueryBLL" SelectMethod="GetAnalysisPreventByParameter" OnSelecting="dtsGetQueryResult_Selecting" />
            <cc1:DataTableSource ID="dtsGetStopReason" runat="server" TypeName="BusinessLogic.ReportCenter.LineStopReportBLL" SelectMethod="GetAllStopReason" />
            <cc1:DataTableSource ID="dtsGetAnalysisCategory" runat="server" TypeName="BusinessLogic.ReportCenter.AnalysisPreventQueryBLL" SelectMethod="GetAllAnalysisCategory" />
            <cc1:DataTableSource ID="dtsGetPreventCategory" runat="server" TypeName="BusinessLogic.ReportCenter.AnalysisPreventQueryBLL" SelectMethod="GetAllPreventCategory" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Label ID="lblFunction" runat="server" Text="Details" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Panel ID="DetailsViewPanl" runat="server" Visible="false">
                <table>
                    <tr><td><asp:Label ID="lblLineStopID" runat="server" Text="Line Stop ID" /></td><td><asp:TextBox ID="txtLineStopID" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblTrackID" runat="server" Text="Track ID" /></td><td><asp:TextBox ID="txtTrackID" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblTrackContent" runat="server" Text="Track Content" /></td><td><asp:TextBox ID="txtTrackContent" runat="server" ReadOnly="true" TextMode="MultiLine" /></td></tr>
                    <tr><td><asp:Label ID="lblStopReasonName" runat="server" Text="Stop Reason" /></td><td><asp:TextBox ID="txtStopReasonName" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblAnalysisContent" runat="server" Text="Analysis" /></td><td><asp:TextBox ID="txtAnalysisContent" runat="server" ReadOnly="true" TextMode="MultiLine" /></td></tr>
                    <tr><td><asp:Label ID="lblAnalysisHistoryVersion" runat="server" Text="Analysis History" /></td><td><asp:TextBox ID="txtAnalysisHistoryVersion" runat="server" ReadOnly="true" TextMode="MultiLine" /></td></tr>
                    <tr><td><asp:Label ID="lblAnalysis" runat="server" Text="Analysis Type" /></td><td><asp:TextBox ID="txtAnalysisCategory" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblAnalysisUser" runat="server" Text="Analysis By" /></td><td><asp:TextBox ID="txtAnalysisUser" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblPreventContent" runat="server" Text="Prevention" /></td><td><asp:TextBox ID="txtPreventContent" runat="server" ReadOnly="true" TextMode="MultiLine" /></td></tr>
                    <tr><td><asp:Label ID="lblPreventHistroyVersion" runat="server" Text="Prevention History" /></td><td><asp:TextBox ID="txtPreventHistroyVersion" runat="server" ReadOnly="true" TextMode="MultiLine" /></td></tr>
                    <tr><td><asp:Label ID="lblPreventCategory" runat="server" Text="Prevent Type" /></td><td><asp:TextBox ID="txtPreventCategory" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblPreventUser" runat="server" Text="Prevention By" /></td><td><asp:TextBox ID="txtPreventUser" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td>Expected Date</td><td><asp:TextBox ID="txtExpected" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td>Actual Date</td><td><asp:TextBox ID="txtActualDate" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td>Fill Time</td><td><asp:TextBox ID="txtFillTime" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td>Memo</td><td><asp:TextBox ID="txtMemo" runat="server" ReadOnly="true" TextMode="MultiLine" /></td></tr>
                    <tr><td>History Memo</td><td><asp:TextBox ID="txtHistoryMemo" runat="server" ReadOnly="true" TextMode="MultiLine" /></td></tr>
                    <tr><td><asp:Label ID="lblIsAgree" runat="server" Text="Track Result" /></td><td><asp:TextBox ID="txtIsAgree" runat="server" ReadOnly="true" /></td></tr>
                </table>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
