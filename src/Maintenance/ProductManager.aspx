<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="ProductManager.aspx.cs" Inherits="LS.Maintenance.ProductManager" Title="Product" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Localize ID="Localize1" runat="server" Text="Maintenance" /> &gt; <asp:Label ID="lblProductManager" runat="server" Text="Product" /></h3>
    <div>
        <cc1:SmartImageButton ID="imgView" runat="server" ImageUrl="~/Images/blank.png" AlternateText="View" ToolTip="View" OnClick="imgView_Click" />
        <cc1:SmartImageButton ID="imgAdd" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Add" ToolTip="Add" OnClick="imgAdd_Click" />
        <cc1:SmartImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Edit" ToolTip="Edit" OnClick="imgEdit_Click" />
        <cc1:SmartImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Delete" ToolTip="Delete" OnClick="imgDelete_Click" OnClientClick="return confirm('Delete the selected product?');" />
    </div>
    <h4><asp:Label ID="lblView" runat="server" Text="Product List" /></h4>
    <div>
        <asp:Label ID="Label2" runat="server" Text="Product Name:" AssociatedControlID="txtProductName" />
        <asp:TextBox ID="txtProductName" runat="server" />
        <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender1" runat="server" TargetControlID="txtProductName" ServicePath="AutoComplete.asmx" ServiceMethod="GetProductNameList" MinimumPrefixLength="1" CompletionSetCount="10" CompletionInterval="300" />
        <asp:ImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server" OnLoad="UpdatePanel2_Load">
        <ContentTemplate>
            <cc1:SmartGridView ID="sgvProductInfo" runat="server" DataSourceID="dtsProductInfoByProductName" DataKeyNames="ProductID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product Name" />
                    <asp:BoundField DataField="ProductTypeName" HeaderText="Product Category" />
                </Columns>
                <EmptyDataTemplate>No product found.</EmptyDataTemplate>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsProductInfoByProductName" runat="server" TypeName="BusinessLogic.Maintenance.ProductInfoManagerBLL"
                SelectMethod="GetProductInfoByProductName" DeleteMethod="DeleteProductInfo"
                OnSelecting="dtsProductInfoByProductName_Selecting" OnDeleted="dtsProductInfoByProductName_Deleted">
                <SelectParameters>
                    <asp:SessionParameter Name="productName" SessionField="productNameManager" Type="String" />
                </SelectParameters>
                <DeleteParameters>
                    <asp:Parameter Name="productID" Type="Int32" />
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
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblDelMessage" runat="server" ForeColor="Green" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" OnLoad="UpdatePanel1_Load">
        <ContentTemplate>
            <h4><asp:Localize ID="Localize2" runat="server" Text="Product Details" />: <asp:Label ID="lblFunction" runat="server" /></h4>
            <asp:FormView ID="fvProductInfo" runat="server" DataSourceID="dtsFvProductInfoByID" DataKeyNames="ProductID">
                <ItemTemplate>
                    Product Name: <asp:Label ID="ProductNameLabel" runat="server" Text='<%# Eval("ProductName") %>' /><br />
                    Product Category: <asp:Label ID="ProductTypeNameLabel" runat="server" Text='<%# Eval("ProductTypeName") %>' />
                </ItemTemplate>
                <EditItemTemplate>
                    Product Name: <asp:TextBox ID="ProductNameTextBox" runat="server" Text='<%# Bind("ProductName") %>' /><br />
                    Product Category: <asp:DropDownList ID="ddlProductType" runat="server" DataSourceID="dtsProductCategory" DataTextField="ProductTypeName" DataValueField="ProductTypeID"
                        AppendDataBoundItems="true" AutoPostBack="true" SelectedValue='<%# Eval("ProductTypeID") %>'
                        OnSelectedIndexChanged="ddlProductType_SelectedIndexChanged" OnDataBound="ddlProductType_DataBound">
                        <asp:ListItem Text="Please Select" Value="" />
                    </asp:DropDownList>
                    <asp:HiddenField ID="hfddlProductType" runat="server" Value='<%# Bind("ProductTypeID") %>' />
                    <asp:Panel ID="pnlSubmit" runat="server" OnPreRender="pnlSumbit_PreRender">
                        <asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Update" />
                        <asp:Button ID="UpdateCancelButton" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </asp:Panel>
                </EditItemTemplate>
                <InsertItemTemplate>
                    Product Name: <asp:TextBox ID="ProductNameTextBox" runat="server" Text='<%# Bind("ProductName") %>' /><br />
                    Product Category: <asp:DropDownList ID="ddlProductType" runat="server" DataSourceID="dtsProductCategory" DataTextField="ProductTypeName" DataValueField="ProductTypeID"
                        AppendDataBoundItems="true" AutoPostBack="true"
                        OnSelectedIndexChanged="ddlProductType_SelectedIndexChanged" OnDataBound="ddlProductType_DataBound">
                        <asp:ListItem Text="Please Select" Value="" />
                    </asp:DropDownList>
                    <asp:HiddenField ID="hfddlProductType" runat="server" Value='<%# Bind("ProductTypeID") %>' />
                    <asp:Panel ID="pnlSubmit" runat="server" OnPreRender="pnlSumbit_PreRender">
                        <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Insert" />
                        <asp:Button ID="InsertCancelButton" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </asp:Panel>
                </InsertItemTemplate>
            </asp:FormView>
            <asp:Button ID="btnReloadProductType" runat="server" Text="Reload Categories" OnClick="btnReloadProductType_Click" CausesValidation="false" />
            <cc1:DataTableSource ID="dtsFvProductInfoByID" runat="server" TypeName="BusinessLogic.Maintenance.ProductInfoManagerBLL"
                SelectMethod="GetProductInfoByID" InsertMethod="InsertProductInfo" UpdateMethod="UpdateProductInfo"
                OnInserted="dtsFvProductInfoByID_Inserted" OnUpdated="dtsFvProductInfoByID_Updated">
                <SelectParameters>
                    <asp:ControlParameter Name="productID" ControlID="sgvProductInfo" PropertyName="SelectedValue" Type="Int32" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="productName" Type="String" />
                    <asp:Parameter Name="productTypeID" Type="Int32" />
                </InsertParameters>
                <UpdateParameters>
                    <asp:Parameter Name="productName" Type="String" />
                    <asp:Parameter Name="productTypeID" Type="Int32" />
                    <asp:Parameter Name="productID" Type="Int32" />
                </UpdateParameters>
            </cc1:DataTableSource>
            <cc1:DataTableSource ID="dtsProductCategory" runat="server" TypeName="BusinessLogic.Maintenance.ProductCategoryManagerBLL" SelectMethod="GetAllProductCategory" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Green" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="UpdatePanelAnimationExtender1" runat="server" TargetControlID="UpdatePanel1" />
</asp:Content>
