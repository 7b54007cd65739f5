<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="Analysis.aspx.cs" Inherits="LS.Action.Analysis" Title="Reason Analysis" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <%-- The category check boxes are rebuilt from the session on every postback, so their panel keeps no view state. --%>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <cc1:SmartImageButton ID="imgAdd" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Fill" ToolTip="Fill Analysis" OnClick="imgAdd_Click" CausesValidation="false" />
            <cc1:SmartImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Edit" ToolTip="Edit Analysis" OnClick="imgEdit_Click" CausesValidation="false" />
            <cc1:SmartImageButton ID="imgRedo" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Redo" ToolTip="Redo Analysis" OnClick="imgRedo_Click" CausesValidation="false" />
            Line Stop ID: <asp:TextBox ID="txtSearch" runat="server" />
            <asp:ImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" CausesValidation="false" />
            <cc1:SmartGridView ID="gvAnalysis" runat="server" DataSourceID="dtsgvAnalysis" DataKeyNames="LineStopID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnSelectedIndexChanged="gvAnalysis_SelectedIndexChanged" OnPageIndexChanged="gvAnalysis_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="LineStopID" HeaderText="Line Stop ID" />
                    <asp:BoundField DataField="LineName" HeaderText="Line" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="LineStopTime" HeaderText="Stop Time" />
                </Columns>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsgvAnalysis" runat="server" TypeName="BusinessLogic.Action.AnalysisBLL" SelectMethod="GetAnalysisTask"
                OnSelecting="dtsgvAnalysis_Selecting" OnSelected="dtsgvAnalysis_Selected">
                <SelectParameters>
                    <asp:SessionParameter Name="userID" SessionField="UserID" Type="String" />
                    <asp:Parameter Name="taskType" Type="Int32" />
                    <asp:ControlParameter Name="lineStopID" ControlID="txtSearch" PropertyName="Text" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:FormView ID="fvStopDetail" runat="server" DataSourceID="dtsfvStopDetail" OnPreRender="fvStopDetail_PreRender">
                <ItemTemplate>
                    Line Stop ID: <%# Eval("LineStopID") %>, Line: <%# Eval("LineName") %>, Product: <%# Eval("ProductName") %>,
                    Stop Time: <%# Eval("LineStopTime") %>, Break Down Time: <%# Eval("StopTime") %> min<br />
                    <asp:Label ID="lblVerifyContent" runat="server" Text="Effectiveness not passed because:" Visible="false" /><br />
                    <asp:TextBox ID="txtDetail" runat="server" TextMode="MultiLine" ReadOnly="true" Width="500px" Visible="false" /><br />
                    Analyst: <asp:Label ID="lblUpdaterID" runat="server" /> <asp:Label ID="lblUpdaterName" runat="server" />
                </ItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsfvStopDetail" runat="server" TypeName="BusinessLogic.Action.CommActionBLL" SelectMethod="GetStopDetailByID">
                <SelectParameters>
                    <asp:ControlParameter Name="lineStopID" ControlID="gvAnalysis" PropertyName="SelectedValue" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <cc1:SmartGridView ID="gvStopReason" runat="server" DataSourceID="dtsgvStopReaon" DataKeyNames="StopReasonID" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
                OnPreRender="gvStopReason_PreRender" OnSelectedIndexChanged="gvStopReason_SelectedIndexChanged" OnPageIndexChanged="gvStopReason_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="StopReasonName" HeaderText="Stop Reason" />
                </Columns>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsgvStopReaon" runat="server" TypeName="BusinessLogic.Action.CommActionBLL" SelectMethod="GetStopReasonByLineStopID">
                <SelectParameters>
                    <asp:ControlParameter Name="lineStopID" ControlID="gvAnalysis" PropertyName="SelectedValue" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h3><asp:Label ID="lblCaption" runat="server" /></h3>
            <asp:FormView ID="fvAnalysis" runat="server" DataSourceID="dtsfvAnalysis" DefaultMode="Insert" OnPreRender="fvAnalysis_PreRender">
                <InsertItemTemplate>
                    Line Stop ID: <asp:Label ID="lblLineStopID" runat="server" Text='<%# Bind("LineStopID") %>' />
                    <asp:HiddenField ID="hfSRI" runat="server" Value='<%# Bind("StopReasonID") %>' />
                    <asp:HiddenField ID="hfAnalysisID" runat="server" /><br />
                    <asp:Label ID="lblStopName" runat="server" /><br />
                    <asp:TextBox ID="txtStopReasonName" runat="server" TextMode="MultiLine" ReadOnly="true" Width="500px" /><br />
                    Analyst: <asp:Label ID="lblUpdaterID" runat="server" Text='<%# Bind("UpdaterID") %>' /> <asp:Label ID="lblUpdaterName" runat="server" /><br />
                    Analysis:<br />
                    <asp:TextBox ID="AnalysisContentTextBox" runat="server" Text='<%# Bind("AnalysisContent") %>' TextMode="MultiLine" Width="500px" Height="100px" />
                    <asp:RequiredFieldValidator ID="rfvAnalysisContent" runat="server" ControlToValidate="AnalysisContentTextBox" ErrorMessage="Please fill in the analysis." Display="Dynamic" /><br />
                    Analysis Category:
                    <asp:Panel ID="pnlcat" runat="server" Width="500px" EnableViewState="false">&nbsp;</asp:Panel>
                    <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSumbit_PreRender">
                        <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Submit" />
                        <asp:Button ID="btnModAttach" runat="server" Text="Upload Attachment" OnClick="btnModAttach_Click" CausesValidation="false" />
                        <asp:Button ID="btnAttachment" runat="server" Text="View Attachment" OnPreRender="btnAttachment_PreRender" OnClientClick="return View_Attachment();" CausesValidation="false" />
                    </asp:Panel>
                </InsertItemTemplate>
                <EditItemTemplate>
                    Analysis ID: <asp:Label ID="lblAnalysisID" runat="server" Text='<%# Bind("AnalysisID") %>' /><br />
                    <asp:Label ID="lblStopName" runat="server" /><br />
                    <asp:TextBox ID="txtStopReasonName" runat="server" TextMode="MultiLine" ReadOnly="true" Width="500px" /><br />
                    Analyst: <asp:Label ID="lblUpdaterID" runat="server" Text='<%# Bind("UpdaterID") %>' /> <asp:Label ID="lblUpdaterName" runat="server" /><br />
                    Analysis:<br />
                    <asp:TextBox ID="AnalysisContentTextBox" runat="server" Text='<%# Bind("AnalysisContent") %>' TextMode="MultiLine" Width="500px" Height="100px" />
                    <asp:RequiredFieldValidator ID="rfvAnalysisContent" runat="server" ControlToValidate="AnalysisContentTextBox" ErrorMessage="Please fill in the analysis." Display="Dynamic" /><br />
                    Analysis Category:
                    <asp:Panel ID="pnlcat" runat="server" Width="500px" EnableViewState="false">&nbsp;</asp:Panel>
                    <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSumbit_PreRender">
                        <asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Submit" />
                        <asp:Button ID="btnModAttach" runat="server" Text="Upload Attachment" OnClick="btnModAttach_Click" CausesValidation="false" />
                        <asp:Button ID="btnAttachment" runat="server" Text="View Attachment" OnPreRender="btnAttachment_PreRender" OnClientClick="return View_Attachment();" CausesValidation="false" />
                    </asp:Panel>
                </EditItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsfvAnalysis" runat="server" TypeName="BusinessLogic.Action.AnalysisBLL" SelectMethod="GetAnalysisByLS"
                InsertMethod="InsertAnalysis" UpdateMethod="UpdateAnalysis" OnSelecting="dtsfvAnalysis_Selecting" OnInserted="dtsfvAnalysis_Inserted" OnUpdated="dtsfvAnalysis_Updated">
                <SelectParameters>
                    <asp:ControlParameter Name="lineStopID" ControlID="gvAnalysis" PropertyName="SelectedValue" Type="String" />
                    <asp:ControlParameter Name="StopReasonID" ControlID="gvStopReason" PropertyName="SelectedValue" Type="Int32" />
                    <asp:Parameter Name="taskType" Type="Int32" DefaultValue="1" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="lineStopID" Type="String" />
                    <asp:Parameter Name="stopReasonID" Type="Int32" />
                    <asp:Parameter Name="analysisContent" Type="String" />
                    <asp:Parameter Name="updaterID" Type="String" />
                </InsertParameters>
                <UpdateParameters>
                    <asp:Parameter Name="analysisID" Type="Int32" />
                    <asp:Parameter Name="analysisContent" Type="String" />
                    <asp:Parameter Name="updaterID" Type="String" />
                </UpdateParameters>
            </cc1:DataTableSource>
            <asp:Button ID="btnReload" runat="server" Text="Reload Categories" OnClick="btnReload_Click" CausesValidation="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel5" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="UpdatePanelAnimationExtender1" runat="server" TargetControlID="UpdatePanel1" />
</asp:Content>
