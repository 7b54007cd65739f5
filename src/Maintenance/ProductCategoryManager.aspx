<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="ProductCategoryManager.aspx.cs" Inherits="LS.Maintenance.ProductCategoryManager" Title="Product Category" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Localize ID="Localize1" runat="server" Text="Maintenance" /> &gt; <asp:Localize ID="Localize2" runat="server" Text="Product Category" /></h3>
    <div>
        <cc1:SmartImageButton ID="ibtnDelete" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Delete" ToolTip="Delete" OnClick="ibtnDelete_Click" OnClientClick="return confirm('Delete the selected category?');" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <cc1:SmartGridView ID="sgvProductCategory" runat="server" DataSourceID="dtsProductCategory" DataKeyNames="ProductTypeID" AutoGenerateColumns="false"
                AllowPaging="true" PageSize="10" OnSelectedIndexChanged="sgvProductCategory_SelectedIndexChanged1" OnPageIndexChanged="sgvProductCategory_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="ProductTypeName" HeaderText="Product Category" />
                </Columns>
                <EmptyDataTemplate>No product category yet.</EmptyDataTemplate>
            </cc1:SmartGridView>
            <asp:Label ID="lblDelMessage" runat="server" ForeColor="Green" Visible="false" />
            <cc1:DataTableSource ID="dtsProductCategory" runat="server" TypeName="BusinessLogic.Maintenance.ProductCategoryManagerBLL"
                SelectMethod="GetAllProductCategory" DeleteMethod="DeleteProductCategory" OnDeleted="dtsProductCategory_Deleted1">
                <DeleteParameters>
                    <asp:Parameter Name="productTypeID" Type="Int32" />
                </DeleteParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="ibtnDelete" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server" OnLoad="UpdatePanel3_Load">
        <ContentTemplate>
            <asp:FormView ID="fvProductCategory" runat="server" DataSourceID="dtsfvProductCategoryBy" DataKeyNames="ProductTypeID" DefaultMode="Insert">
                <EditItemTemplate>
                    Product Category: <asp:TextBox ID="ProductTypeNameTextBox" runat="server" Text='<%# Bind("ProductTypeName") %>' />
                    <asp:Panel ID="pnlSubmit" runat="server" OnPreRender="pnlSubmit_PreRender">
                        <asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Update" />
                        <asp:Button ID="UpdateCancelButton" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </asp:Panel>
                </EditItemTemplate>
                <InsertItemTemplate>
                    Product Category: <asp:TextBox ID="ProductTypeNameTextBox" runat="server" Text='<%# Bind("ProductTypeName") %>' />
                    <asp:Panel ID="pnlSubmit" runat="server" OnPreRender="pnlSubmit_PreRender">
                        <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Add" />
                    </asp:Panel>
                </InsertItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsfvProductCategoryBy" runat="server" TypeName="BusinessLogic.Maintenance.ProductCategoryManagerBLL"
                SelectMethod="GetProductCategoryByID" InsertMethod="InsertProductCategory" UpdateMethod="UpdateProductCategory"
                OnInserted="dtsfvProductCategoryBy_Inserted" OnUpdated="dtsfvProductCategoryBy_Updated">
                <SelectParameters>
                    <asp:ControlParameter Name="productTypeID" ControlID="sgvProductCategory" PropertyName="SelectedValue" Type="Int32" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="productTypeName" Type="String" />
                </InsertParameters>
                <UpdateParameters>
                    <asp:Parameter Name="productTypeName" Type="String" />
                    <asp:Parameter Name="productTypeID" Type="Int32" />
                </UpdateParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Green" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="UpdatePanelAnimationExtender1" runat="server" TargetControlID="UpdatePanel3" />
</asp:Content>
