<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="Round.aspx.cs" Inherits="LS.Action.Round" Title="Work Around" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <cc1:SmartImageButton ID="imgAdd" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Fill" ToolTip="Fill Work Around" OnClick="imgAdd_Click" CausesValidation="false" />
            <cc1:SmartImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Edit" ToolTip="Edit Work Around" OnClick="imgEdit_Click" CausesValidation="false" />
            Line Stop ID: <asp:TextBox ID="txtSearch" runat="server" />
            <asp:ImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" CausesValidation="false" />
            <cc1:SmartGridView ID="gvRound" runat="server" DataSourceID="dtsgvRound" DataKeyNames="LineStopID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnSelectedIndexChanged="gvRound_SelectedIndexChanged" OnPageIndexChanged="gvRound_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="LineStopID" HeaderText="Line Stop ID" />
                    <asp:BoundField DataField="LineName" HeaderText="Line" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="LineStopTime" HeaderText="Stop Time" />
                </Columns>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsgvRound" runat="server" TypeName="BusinessLogic.Action.RoundBLL" SelectMethod="GetRoundTask"
                OnSelecting="dtsgvRound_Selecting" OnSelected="dtsgvRound_Selected">
                <SelectParameters>
                    <asp:SessionParameter Name="userID" SessionField="UserID" Type="String" />
                    <asp:Parameter Name="taskType" Type="Int32" />
                    <asp:ControlParameter Name="lineStopID" ControlID="txtSearch" PropertyName="Text" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:FormView ID="fvRoundDetail" runat="server" DataSourceID="dtsroundDetail" OnPreRender="fvRoundDetail_PreRender">
                <ItemTemplate>
                    Line Stop ID: <%# Eval("LineStopID") %>, Line: <%# Eval("LineName") %>, Product: <%# Eval("ProductName") %>,
                    Stop Time: <%# Eval("LineStopTime") %>, Break Down Time: <%# Eval("StopTime") %> min<br />
                    Filled in by: <asp:Label ID="UpdaterLabel" runat="server" Text='<%# Eval("Updater") %>' Visible="false" /><asp:Label ID="lblUpdater" runat="server" /><br />
                    <asp:Panel ID="pnlStopReason" runat="server" Width="500px" />
                </ItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsroundDetail" runat="server" TypeName="BusinessLogic.Action.CommActionBLL" SelectMethod="GetStopDetailByID">
                <SelectParameters>
                    <asp:ControlParameter Name="lineStopID" ControlID="gvRound" PropertyName="SelectedValue" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <h3><asp:Label ID="lblRound" runat="server" /></h3>
            <asp:FormView ID="fvRound" runat="server" DataSourceID="dtsfvRound" DefaultMode="Insert" Visible="false"
                OnPreRender="fvRound_PreRender" OnPageIndexChanging="fvRound_PageIndexChanging">
                <InsertItemTemplate>
                    Line Stop ID: <asp:Label ID="lblLineStopID" runat="server" Text='<%# Bind("LineStopID") %>' /><br />
                    Updater: <asp:Label ID="lblUpdaterID" runat="server" Text='<%# Bind("UpdaterID") %>' /> <asp:Label ID="lblUpdater" runat="server" /><br />
                    Work Around:<br />
                    <asp:TextBox ID="RoundContentTextBox" runat="server" Text='<%# Bind("RoundContent") %>' TextMode="MultiLine" Width="500px" Height="100px" />
                    <asp:RequiredFieldValidator ID="rfvRoundContent" runat="server" ControlToValidate="RoundContentTextBox" ErrorMessage="Please fill in the work around." Display="Dynamic" /><br />
                    <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSumbit_PreRender">
                        <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Submit" />
                        <asp:Button ID="btnAttach" runat="server" Text="Upload Attachment" OnClick="btnAttach_Click" CausesValidation="false" />
                        <asp:Button ID="btnViewAttach" runat="server" Text="View Attachment" OnPreRender="btnViewAttach_PreRender" OnClientClick="return View_Attachment();" CausesValidation="false" />
                    </asp:Panel>
                </InsertItemTemplate>
                <EditItemTemplate>
                    <asp:HiddenField ID="hfRoundID" runat="server" Value='<%# Bind("RoundID") %>' />
                    Line Stop ID: <%# Eval("LineStopID") %><br />
                    Updater: <asp:Label ID="UpdaterLable" runat="server" Text='<%# Bind("UpdaterID") %>' /> <asp:Label ID="lblUpdater" runat="server" /><br />
                    Work Around:<br />
                    <asp:TextBox ID="RoundContentTextBox" runat="server" Text='<%# Bind("RoundContent") %>' TextMode="MultiLine" Width="500px" Height="100px" />
                    <asp:RequiredFieldValidator ID="rfvRoundContent" runat="server" ControlToValidate="RoundContentTextBox" ErrorMessage="Please fill in the work around." Display="Dynamic" /><br />
                    <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSumbit_PreRender">
                        <asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Submit" />
                        <asp:Button ID="btnAttach" runat="server" Text="Upload Attachment" OnClick="btnAttach_Click" CausesValidation="false" />
                        <asp:Button ID="btnViewAttach" runat="server" Text="View Attachment" OnPreRender="btnViewAttach_PreRender" OnClientClick="return View_Attachment();" CausesValidation="false" />
                    </asp:Panel>
                </EditItemTemplate>
                <ItemTemplate>
                    Updater: <asp:Label ID="UpdaterLable" runat="server" Text='<%# Eval("UpdaterID") %>' /> <asp:Label ID="lblUpdater" runat="server" /><br />
                    <%# Eval("RoundContent") %>
                </ItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsfvRound" runat="server" TypeName="BusinessLogic.Action.RoundBLL" SelectMethod="GetRoundByLineStopID"
                InsertMethod="InsertRound" UpdateMethod="UpdateRound" OnInserted="dtsfvRound_Inserted" OnUpdated="dtsfvRound_Updated">
                <SelectParameters>
                    <asp:ControlParameter Name="lineStopID" ControlID="gvRound" PropertyName="SelectedValue" Type="String" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="lineStopID" Type="String" />
                    <asp:Parameter Name="roundContent" Type="String" />
                    <asp:Parameter Name="updaterID" Type="String" />
                </InsertParameters>
                <UpdateParameters>
                    <asp:Parameter Name="roundID" Type="Int32" />
                    <asp:Parameter Name="roundContent" Type="String" />
                    <asp:Parameter Name="updaterID" Type="String" />
                </UpdateParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="UpdatePanelAnimationExtender1" runat="server" TargetControlID="UpdatePanel3" />
</asp:Content>
