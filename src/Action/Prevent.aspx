<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="Prevent.aspx.cs" Inherits="LS.Action.Prevent" Title="Prevent Measure" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <%-- The category check boxes are rebuilt from the session on every postback, so their panel keeps no view state. --%>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <cc1:SmartImageButton ID="imgAdd" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Fill" ToolTip="Fill Correction and Prevention" OnClick="imgAdd_Click" CausesValidation="false" />
            <cc1:SmartImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Edit" ToolTip="Edit Correction and Prevention" OnClick="imgEdit_Click" CausesValidation="false" />
            <cc1:SmartImageButton ID="imgRedo" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Redo" ToolTip="Redo Correction and Prevention" OnClick="imgRedo_Click" CausesValidation="false" />
            <cc1:SmartImageButton ID="SmartImageButton1" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Finish Sign-off" ToolTip="Finish Sign-off"
                OnClientClick="location.href = 'Prevent.aspx?openFinished=1'; return false;" CausesValidation="false" />
            Line Stop ID: <asp:TextBox ID="txtSearch" runat="server" />
            <asp:ImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" CausesValidation="false" />
            <cc1:SmartGridView ID="gvPrevent" runat="server" DataSourceID="dtsgvPrevent" DataKeyNames="LineStopID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnSelectedIndexChanged="gvPrevent_SelectedIndexChanged" OnPageIndexChanged="gvPrevent_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="LineStopID" HeaderText="Line Stop ID" />
                    <asp:BoundField DataField="LineName" HeaderText="Line" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="LineStopTime" HeaderText="Stop Time" />
                </Columns>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsgvPrevent" runat="server" TypeName="BusinessLogic.Action.PreventBLL" SelectMethod="GetPreventTask"
                OnSelecting="dtsgvPrevent_Selecting" OnSelected="dtsgvPrevent_Selected">
                <SelectParameters>
                    <asp:SessionParameter Name="userID" SessionField="UserID" Type="String" />
                    <asp:Parameter Name="taskType" Type="Int32" />
                    <asp:ControlParameter Name="lineStopID" ControlID="txtSearch" PropertyName="Text" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
            <asp:Button ID="btnReload" runat="server" Text="Reload Categories" OnClick="btnReload_Click1" CausesValidation="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:FormView ID="fvStopReason" runat="server" DataSourceID="dtsStopReason" OnPreRender="fvStopReason_PreRender">
                <ItemTemplate>
                    Line Stop ID: <%# Eval("LineStopID") %>, Line: <%# Eval("LineName") %>, Product: <%# Eval("ProductName") %>,
                    Stop Time: <%# Eval("LineStopTime") %>, Break Down Time: <%# Eval("StopTime") %> min<br />
                    <asp:Label ID="lblVerifyContent" runat="server" Text="Effectiveness not passed because:" Visible="false" /><br />
                    <asp:TextBox ID="txtDetail" runat="server" TextMode="MultiLine" ReadOnly="true" Width="500px" Visible="false" /><br />
                    Work Around:<br />
                    <asp:TextBox ID="txtRound" runat="server" TextMode="MultiLine" ReadOnly="true" Width="500px" /><br />
                    Handled by: <asp:Label ID="lblUpdaterID" runat="server" /> <asp:Label ID="lblUpdaterName" runat="server" />
                </ItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsStopReason" runat="server" TypeName="BusinessLogic.Action.CommActionBLL" SelectMethod="GetStopDetailByID" OnSelecting="dtsStopReason_Selecting">
                <SelectParameters>
                    <asp:SessionParameter Name="lineStopID" SessionField="prelineStop" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
            <cc1:SmartGridView ID="gvStopReason" runat="server" DataSourceID="dtsStop" DataKeyNames="StopReasonID" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
                OnPreRender="gvStopReason_PreRender" OnSelectedIndexChanged="gvStopReason_SelectedIndexChanged" OnPageIndexChanged="gvStopReason_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="StopReasonName" HeaderText="Stop Reason" />
                </Columns>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsStop" runat="server" TypeName="BusinessLogic.Action.CommActionBLL" SelectMethod="GetStopReasonByLineStopID">
                <SelectParameters>
                    <asp:SessionParameter Name="lineStopID" SessionField="prelineStop" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:FormView ID="fvAnalysis" runat="server" DataSourceID="dtsAnalysis" OnPreRender="fvAnalysis_PreRender">
                <ItemTemplate>
                    <asp:Label ID="lblStopName" runat="server" /><br />
                    <asp:TextBox ID="txtStopReasonName" runat="server" TextMode="MultiLine" ReadOnly="true" Width="500px" /><br />
                    Analysis <asp:Label ID="AnalysisIDLabel" runat="server" Text='<%# Eval("AnalysisID") %>' /> by
                    <asp:Label ID="lblUpdaterID" runat="server" Text='<%# Eval("UpdaterID") %>' /> <asp:Label ID="lblUpdaterName" runat="server" />:<br />
                    <asp:TextBox ID="txtAnalysisContent" runat="server" Text='<%# Eval("AnalysisContent") %>' TextMode="MultiLine" ReadOnly="true" Width="500px" /><br />
                    Analysis Category:<br />
                    <asp:TextBox ID="txtType" runat="server" TextMode="MultiLine" ReadOnly="true" Width="500px" />
                </ItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsAnalysis" runat="server" TypeName="BusinessLogic.Action.AnalysisBLL" SelectMethod="GetAnalysisByLS" OnSelecting="dtsAnalysis_Selecting">
                <SelectParameters>
                    <asp:SessionParameter Name="lineStopID" SessionField="prelineStop" Type="String" />
                    <asp:SessionParameter Name="stopReasonID" SessionField="prestopReasonID" Type="Int32" />
                    <asp:Parameter Name="taskType" Type="Int32" DefaultValue="1" />
                </SelectParameters>
            </cc1:DataTableSource>
            <h3><asp:Label ID="lblCaption" runat="server" /></h3>
            <asp:FormView ID="fvPrevent" runat="server" DataSourceID="dtsPrevent" DefaultMode="Insert" OnPreRender="fvPrevent_PreRender" OnItemInserting="fvPrevent_ItemInserting">
                <InsertItemTemplate>
                    <asp:HiddenField ID="hfMaxVer" runat="server" Value='<%# Bind("HistoryVersion") %>' />
                    <asp:HiddenField ID="hfAnalysisID" runat="server" Value='<%# Bind("AnalysisID") %>' />
                    <asp:HiddenField ID="hfPreventID" runat="server" />
                    Responsible: <asp:Label ID="lblUserID" runat="server" Text='<%# Bind("UpdaterID") %>' /> <asp:Label ID="lblUserName" runat="server" /><br />
                    Correction and Prevention:<br />
                    <asp:TextBox ID="PreventContentTextBox" runat="server" Text='<%# Bind("PreventContent") %>' TextMode="MultiLine" Width="500px" Height="100px" />
                    <asp:RequiredFieldValidator ID="rfvPreventContent" runat="server" ControlToValidate="PreventContentTextBox" ErrorMessage="Please fill in the measure." Display="Dynamic" /><br />
                    Prevention Category:
                    <asp:Panel ID="pnlType" runat="server" Width="500px" EnableViewState="false">&nbsp;</asp:Panel>
                    Filled on: <asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" />
                    <asp:CheckBox ID="ckOK" runat="server" Text="Implemented" />
                    Expected finish date: <asp:TextBox ID="TextBox3" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvExpected" runat="server" ControlToValidate="TextBox3" ErrorMessage="Please fill in the expected finish date." Display="Dynamic" /><br />
                    <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSubmit_PreRender">
                        <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Submit" />
                        <asp:Button ID="btnUpload" runat="server" Text="Upload Attachment" OnClick="btnUpload_Click" CausesValidation="false" />
                        <asp:Button ID="btnView" runat="server" Text="View Attachment" OnPreRender="btnView_PreRender" OnClientClick="return View_Attachment();" CausesValidation="false" />
                    </asp:Panel>
                </InsertItemTemplate>
                <EditItemTemplate>
                    Measure <asp:Label ID="lblPreventID" runat="server" Text='<%# Bind("PreventID") %>' />,
                    responsible: <asp:Label ID="lblUserID" runat="server" Text='<%# Eval("UpdaterID") %>' /> <asp:Label ID="lblUserName" runat="server" /><br />
                    Correction and Prevention:<br />
                    <asp:TextBox ID="PreventContentTextBox" runat="server" Text='<%# Bind("PreventContent") %>' TextMode="MultiLine" Width="500px" Height="100px" />
                    <asp:RequiredFieldValidator ID="rfvPreventContent" runat="server" ControlToValidate="PreventContentTextBox" ErrorMessage="Please fill in the measure." Display="Dynamic" /><br />
                    Prevention Category:
                    <asp:Panel ID="pnlType" runat="server" Width="500px" EnableViewState="false">&nbsp;</asp:Panel>
                    Expected finish date: <asp:Label ID="lblED" runat="server" OnPreRender="lblED_PreRender" />
                    <asp:TextBox ID="txtED" runat="server" />
                    <asp:Button ID="btnED" runat="server" Text="Save Expected Date" OnClick="btnNewPreDate_Click" CausesValidation="false" /><br />
                    <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSubmit_PreRender">
                        <asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Submit" />
                        <asp:Button ID="btnUpload" runat="server" Text="Upload Attachment" OnClick="btnUpload_Click" CausesValidation="false" />
                        <asp:Button ID="btnView" runat="server" Text="View Attachment" OnPreRender="btnView_PreRender" OnClientClick="return View_Attachment();" CausesValidation="false" />
                    </asp:Panel>
                </EditItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsPrevent" runat="server" TypeName="BusinessLogic.Action.PreventBLL" SelectMethod="GetPreventByAnalysisID"
                InsertMethod="InsertPrevent" UpdateMethod="UpdatePrevent" OnSelecting="dtsPrevent_Selecting" OnInserted="dtsPrevent_Inserted" OnUpdated="dtsPrevent_Updated">
                <SelectParameters>
                    <asp:Parameter Name="analysisID" Type="Int32" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="analysisID" Type="Int32" />
                    <asp:Parameter Name="historyVersion" Type="Int32" />
                    <asp:Parameter Name="preventContent" Type="String" />
                    <asp:Parameter Name="updaterID" Type="String" />
                </InsertParameters>
                <UpdateParameters>
                    <asp:Parameter Name="preventID" Type="Int32" />
                    <asp:Parameter Name="preventContent" Type="String" />
                    <asp:SessionParameter Name="updaterID" SessionField="UserID" Type="String" />
                </UpdateParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel5" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="UpdatePanelAnimationExtender1" runat="server" TargetControlID="UpdatePanel3" />
</asp:Content>
