<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="EffectTrack.aspx.cs" Inherits="LS.EffectTrack.EffectTrack" Title="Effect Track" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Label ID="lblTitle" runat="server" Text="Effect Track" /></h3>
    <asp:Label ID="lblView" runat="server" Text="Line stops waiting for the effect tracking" />
    <asp:UpdatePanel ID="uplTrackTask" runat="server">
        <ContentTemplate>
            Line Stop ID: <asp:TextBox ID="txtSearch" runat="server" />
            <asp:ImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" CausesValidation="false" />
            <cc1:SmartGridView ID="sgvTrack" runat="server" DataSourceID="dtsgvTrack" DataKeyNames="LineStopID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnSelectedIndexChanging="sgvTrack_SelectedIndexChanging" OnPageIndexChanged="sgvTrack_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="LineStopID" HeaderText="Line Stop ID" />
                    <asp:BoundField DataField="LineName" HeaderText="Line" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="LineStopTime" HeaderText="Stop Time" />
                </Columns>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsgvTrack" runat="server" TypeName="BusinessLogic.EffectTrack.EffectTrackBLL" SelectMethod="GetTrackTask" OnSelecting="dtsgvTrack_Selecting">
                <SelectParameters>
                    <asp:SessionParameter Name="userID" SessionField="UserID" Type="String" />
                    <asp:Parameter Name="currState" Type="Int32" />
                    <asp:Parameter Name="isClosed" Type="Boolean" />
                    <asp:Parameter Name="taskType" Type="Int32" />
                </SelectParameters>
            </cc1:DataTableSource>
            <cc1:DataTableSource ID="dtsgvTrackByID" runat="server" TypeName="BusinessLogic.EffectTrack.EffectTrackBLL" SelectMethod="GetTrackTaskByID" OnSelecting="dtsgvTrackByID_Selecting">
                <SelectParameters>
                    <asp:SessionParameter Name="userID" SessionField="UserID" Type="String" />
                    <asp:Parameter Name="currState" Type="Int32" />
                    <asp:Parameter Name="isClosed" Type="Boolean" />
                    <asp:Parameter Name="taskType" Type="Int32" />
                    <asp:ControlParameter Name="lineStopID" ControlID="txtSearch" PropertyName="Text" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Label ID="lblTrackDetail" runat="server" Text="Line stop" Font-Bold="true" />
    <asp:UpdatePanel ID="uplDetailView" runat="server">
        <ContentTemplate>
            <asp:FormView ID="fvTrack" runat="server" DataSourceID="dtsTrackDetail" OnPreRender="fvTrack_PreRender">
                <ItemTemplate>
                    Line Stop ID: <%# Eval("LineStopID") %>, Line: <%# Eval("LineName") %>, Product: <%# Eval("ProductName") %>,
                    Stop Time: <%# Eval("LineStopTime") %>, Break Down Time: <%# Eval("StopTime") %> min<br />
                    Filled in by: <asp:Label ID="lblUpdater" runat="server" Text='<%# Eval("Updater") %>' /><br />
                    Work Around:<br />
                    <asp:TextBox ID="txtRound" runat="server" TextMode="MultiLine" ReadOnly="true" Width="500px" /><br />
                    <asp:Button ID="btnViewAttachment" runat="server" Text="View Attachment" OnPreRender="btnViewAttachment_PreRender" CausesValidation="false" />
                </ItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsTrackDetail" runat="server" TypeName="BusinessLogic.EffectTrack.EffectTrackBLL" SelectMethod="GetTrackDetail">
                <SelectParameters>
                    <asp:ControlParameter Name="lineStopID" ControlID="sgvTrack" PropertyName="SelectedValue" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplTrack" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblTrack" runat="server" Text="Analyses and measures" Font-Bold="true" />
            <asp:DataList ID="dlTrack" runat="server" DataSourceID="dtsTrackContent" OnItemDataBound="dlTrack_ItemDataBound">
                <ItemTemplate>
                    <asp:Label ID="LineStopIDLabel" runat="server" Text='<%# Eval("LineStopID") %>' Visible="false" />
                    <asp:Label ID="StopReasonTypeIDLabel" runat="server" Text='<%# Eval("StopReasonTypeID") %>' Visible="false" />
                    Stop Reason: <%# Eval("StopReasonName") %><br />
                    <asp:Label ID="StopReasonMemoLabel" runat="server" Text='<%# Eval("StopReasonMemo") %>' /><br />
                    Analysis <asp:Label ID="AnalysisIDLabel" runat="server" Text='<%# Eval("AnalysisID") %>' />: <%# Eval("AnalysisContent") %><br />
                    Measure <asp:Label ID="PreventIDLabel" runat="server" Text='<%# Eval("PreventID") %>' />: <%# Eval("PreventContent") %><br />
                    <asp:RadioButtonList ID="rblIsAgree" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Value="1" Text="Pass" />
                        <asp:ListItem Value="0" Text="Not passed" />
                    </asp:RadioButtonList>
                    <hr />
                </ItemTemplate>
            </asp:DataList>
            <cc1:DataTableSource ID="dtsTrackContent" runat="server" TypeName="BusinessLogic.EffectTrack.EffectTrackBLL" SelectMethod="GetTrackContent">
                <SelectParameters>
                    <asp:ControlParameter Name="lineStopID" ControlID="sgvTrack" PropertyName="SelectedValue" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
            <asp:Label ID="lblMemo" runat="server" Text="Memo:" /><br />
            <asp:TextBox ID="txtMemo" runat="server" TextMode="MultiLine" Width="500px" Height="80px" />
            <asp:RegularExpressionValidator ID="revDescription" runat="server" ControlToValidate="txtMemo" ValidationExpression="^[\s\S]{0,500}$"
                ErrorMessage="The memo may hold at most 500 characters." Display="Dynamic" />
            <ajaxToolkit:ValidatorCalloutExtender ID="vceDescription" runat="server" TargetControlID="revDescription" /><br />
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
            <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" CausesValidation="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplMessage" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="uplaeSubmit" runat="server" TargetControlID="uplTrack" />
</asp:Content>
