<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="LineInfoManager.aspx.cs" Inherits="LS.Maintenance.LineInfoManager" Title="Line Info" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Localize ID="Localize1" runat="server" Text="Maintenance" /> &gt; <asp:Label ID="lblLineInfo" runat="server" Text="Line Information" /></h3>
    <div>
        <cc1:SmartImageButton ID="imgView" runat="server" ImageUrl="~/Images/blank.png" AlternateText="View" ToolTip="View" OnClick="imgView_Click" />
        <cc1:SmartImageButton ID="imgAdd" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Add" ToolTip="Add" OnClick="imgAdd_Click" />
        <cc1:SmartImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Edit" ToolTip="Edit" OnClick="imgEdit_Click" />
        <cc1:SmartImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Delete" ToolTip="Delete" OnClick="imgDelete_Click" OnClientClick="return confirm('Delete the selected line?');" />
    </div>
    <h4><asp:Label ID="lblView" runat="server" Text="Line List" /></h4>
    <div>
        <asp:Label ID="lblLineID" runat="server" Text="Line Name:" AssociatedControlID="txtLineName" />
        <asp:TextBox ID="txtLineName" runat="server" />
        <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender1" runat="server" TargetControlID="txtLineName" ServicePath="AutoComplete.asmx" ServiceMethod="GetLineNameList" MinimumPrefixLength="1" CompletionSetCount="10" CompletionInterval="300" />
        <asp:ImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" />
    </div>
    <asp:UpdatePanel ID="upSgv" runat="server" OnLoad="upSgv_Load">
        <ContentTemplate>
            <cc1:SmartGridView ID="sgvlineInfo" runat="server" DataSourceID="dtsGetLineInfo" DataKeyNames="LineID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="LineName" HeaderText="Line Name" />
                </Columns>
                <EmptyDataTemplate>No line found.</EmptyDataTemplate>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsGetLineInfo" runat="server" TypeName="BusinessLogic.Maintenance.LineInfoManagerBLL"
                SelectMethod="GetLineInfoByLineName" DeleteMethod="DeleteLineInfo" OnSelecting="dtsGetLineInfo_Selecting" OnDeleted="dtsGetLineInfo_Deleted">
                <SelectParameters>
                    <asp:SessionParameter Name="lineName" SessionField="txtLineName" Type="String" />
                </SelectParameters>
                <DeleteParameters>
                    <asp:Parameter Name="lineID" Type="Int32" />
                </DeleteParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="imgSearch" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgView" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgAdd" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgEdit" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgDelete" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblDelMessage" runat="server" ForeColor="Green" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server" OnLoad="UpdatePanel2_Load">
        <ContentTemplate>
            <h4><asp:Localize ID="Localize2" runat="server" Text="Line Details" />: <asp:Label ID="lblFunction" runat="server" /></h4>
            <asp:FormView ID="fvLineDetailsInfo" runat="server" DataSourceID="dtsLineInfoDetails" DataKeyNames="LineID">
                <ItemTemplate>
                    Line Name: <asp:Label ID="LineNameLabel" runat="server" Text='<%# Eval("LineName") %>' />
                </ItemTemplate>
                <EditItemTemplate>
                    Line Name: <asp:TextBox ID="LineNameTextBox" runat="server" Text='<%# Bind("LineName") %>' />
                    <asp:Panel ID="pnlSubmit" runat="server" OnPreRender="pnlSubmit_PreRender">
                        <asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Update" />
                        <asp:Button ID="UpdateCancelButton" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </asp:Panel>
                </EditItemTemplate>
                <InsertItemTemplate>
                    Line Name: <asp:TextBox ID="LineNameTextBox" runat="server" Text='<%# Bind("LineName") %>' />
                    <asp:Panel ID="pnlSubmit" runat="server" OnPreRender="pnlSubmit_PreRender">
                        <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Insert" />
                        <asp:Button ID="InsertCancelButton" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </asp:Panel>
                </InsertItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsLineInfoDetails" runat="server" TypeName="BusinessLogic.Maintenance.LineInfoManagerBLL"
                SelectMethod="GetLineInfoByID" InsertMethod="InsertLineInfo" UpdateMethod="UpdateLineInfo"
                OnInserted="dtsLineInfoDetails_Inserted" OnUpdated="dtsLineInfoDetails_Updated">
                <SelectParameters>
                    <asp:ControlParameter Name="lineID" ControlID="sgvlineInfo" PropertyName="SelectedValue" Type="Int32" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="lineName" Type="String" />
                </InsertParameters>
                <UpdateParameters>
                    <asp:Parameter Name="lineName" Type="String" />
                    <asp:Parameter Name="lineID" Type="Int32" />
                </UpdateParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Green" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="upaeSubmit" runat="server" TargetControlID="UpdatePanel2" />
</asp:Content>
