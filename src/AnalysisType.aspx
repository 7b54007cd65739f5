<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="AnalysisType.aspx.cs" Inherits="LS.AnalysisType" Title="Analysis Type" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Localize ID="Localize1" runat="server" Text="Maintenance" /> &gt; <asp:Localize ID="Localize2" runat="server" Text="Analysis Type" /></h3>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h4><asp:Label ID="lblView" runat="server" /></h4>
            <div>
                <cc1:SmartImageButton ID="ibtnDelete" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Delete" ToolTip="Delete" OnClick="ibtnDelete_Click" OnClientClick="return confirm('Delete the selected category?');" />
                Stop Reason:
                <asp:DropDownList ID="ddlStopName" runat="server" DataSourceID="dtsStopName" DataTextField="StopReasonName" DataValueField="StopReasonID" AutoPostBack="true"
                    OnDataBound="ddlStopName_DataBound" OnSelectedIndexChanged="ddlStopName_SelectedIndexChanged" />
            </div>
            <cc1:SmartGridView ID="gvType" runat="server" DataSourceID="dtsgvType" DataKeyNames="TypeID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnRowDataBound="gvType_RowDataBound" OnSelectedIndexChanged="gvType_SelectedIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="TypeName" HeaderText="Category" />
                    <asp:TemplateField HeaderText="Stop Reason">
                        <ItemTemplate>
                            <asp:Label ID="lblSN" runat="server" />
                            <asp:HiddenField ID="hfName" runat="server" Value='<%# Eval("StopReasonName") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>No category found.</EmptyDataTemplate>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsgvType" runat="server" TypeName="BusinessLogic.Maintenance.AnalysisTypeBLL"
                SelectMethod="GetCategoryByStopReasonID" DeleteMethod="DeleteCategory" OnSelecting="dtsgvType_Selecting">
                <SelectParameters>
                    <asp:ControlParameter Name="stopReasonID" ControlID="ddlStopName" PropertyName="SelectedValue" Type="Int32" />
                </SelectParameters>
                <DeleteParameters>
                    <asp:Parameter Name="typeID" Type="Int32" />
                </DeleteParameters>
            </cc1:DataTableSource>
            <cc1:DataTableSource ID="dtsStopName" runat="server" TypeName="BusinessLogic.Maintenance.StopReasonBLL" SelectMethod="GetAllStopReason" />
            <cc1:DataTableSource ID="dtsStopNameByALL" runat="server" TypeName="BusinessLogic.Maintenance.StopReasonBLL" SelectMethod="GetAllStopReason"
                OnSelecting="dtsStopNameByALL_Selecting" OnSelected="dtsStopNameByALL_Selected" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <h4><asp:Label ID="lblOp" runat="server" /></h4>
            <asp:FormView ID="fvType" runat="server" DataSourceID="dtsfvType" DataKeyNames="TypeID" DefaultMode="Insert" OnPreRender="fvType_PreRender">
                <EditItemTemplate>
                    Category: <asp:TextBox ID="TypeNameTextBox" runat="server" Text='<%# Bind("TypeName") %>' /><br />
                    Stop Reason: <asp:DropDownList ID="ddlStopName" runat="server" DataSourceID="dtsStopNameByALL" DataTextField="StopReasonName" DataValueField="StopReasonID"
                        AppendDataBoundItems="true" SelectedValue='<%# Bind("StopReasonID") %>' />
                    <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSumbit_PreRender">
                        <asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Update" />
                        <asp:Button ID="UpdateCancelButton" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" OnClick="UpdateCancelButton_Click" />
                    </asp:Panel>
                </EditItemTemplate>
                <InsertItemTemplate>
                    Category: <asp:TextBox ID="TypeNameTextBox" runat="server" Text='<%# Bind("TypeName") %>' /><br />
                    Stop Reason: <asp:DropDownList ID="ddlStopName" runat="server" DataSourceID="dtsStopNameByALL" DataTextField="StopReasonName" DataValueField="StopReasonID"
                        AppendDataBoundItems="true" SelectedValue='<%# Bind("StopReasonID") %>' />
                    <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSumbit_PreRender">
                        <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Add" />
                    </asp:Panel>
                </InsertItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsfvType" runat="server" TypeName="BusinessLogic.Maintenance.AnalysisTypeBLL"
                SelectMethod="GetCategoryByID" InsertMethod="InsertCategory" UpdateMethod="UpdateCategory"
                OnSelecting="dtsfvType_Selecting" OnInserted="dtsfvType_Inserted" OnUpdated="dtsfvType_Updated">
                <SelectParameters>
                    <asp:ControlParameter Name="typeID" ControlID="gvType" PropertyName="SelectedValue" Type="Int32" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="typeName" Type="String" />
                    <asp:Parameter Name="stopReasonID" Type="String" />
                </InsertParameters>
                <UpdateParameters>
                    <asp:Parameter Name="typeName" Type="String" />
                    <asp:Parameter Name="stopReasonID" Type="String" />
                    <asp:Parameter Name="typeID" Type="Int32" />
                </UpdateParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="ibtnDelete" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel5" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Green" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="UpdatePanelAnimationExtender1" runat="server" TargetControlID="UpdatePanel2" />
</asp:Content>
