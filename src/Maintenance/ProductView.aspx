<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="ProductView.aspx.cs" Inherits="LS.Maintenance.ProductView" Title="Product View" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Label ID="lblProductView" runat="server" Text="Product View" /></h3>
    <h4><asp:Label ID="lblView" runat="server" Text="Product List" /></h4>
    <div>
        <asp:Label ID="lblProductName" runat="server" Text="Product Name:" AssociatedControlID="txtProductName" />
        <asp:TextBox ID="txtProductName" runat="server" />
        <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender1" runat="server" TargetControlID="txtProductName" ServicePath="AutoComplete.asmx" ServiceMethod="GetProductNameList" MinimumPrefixLength="1" CompletionSetCount="10" CompletionInterval="300" />
        <asp:ImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <cc1:SmartGridView ID="sgvProductInfo" runat="server" DataSourceID="dtsProductInfoByProductName" DataKeyNames="ProductID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product Name" />
                </Columns>
                <EmptyDataTemplate>No product found.</EmptyDataTemplate>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsProductInfoByProductName" runat="server" TypeName="BusinessLogic.Maintenance.ProductInfoManagerBLL"
                SelectMethod="GetProductInfoByProductName" OnSelecting="dtsProductInfoByProductName_Selecting">
                <SelectParameters>
                    <asp:SessionParameter Name="productName" SessionField="productNameView" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="imgSearch" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h4><asp:Label ID="lblFunction" runat="server" Text="Product Details" /></h4>
            <asp:FormView ID="FormView1" runat="server" DataSourceID="dtsFvProductInfoByID" DataKeyNames="ProductID">
                <ItemTemplate>
                    Product Name: <asp:Label ID="ProductNameLabel" runat="server" Text='<%# Eval("ProductName") %>' /><br />
                    Product Category: <asp:DropDownList ID="ddlProductType" runat="server" Enabled="false" DataSourceID="dtsProductCategory"
                        DataTextField="ProductTypeName" DataValueField="ProductTypeID" SelectedValue='<%# Eval("ProductTypeID") %>' />
                </ItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsFvProductInfoByID" runat="server" TypeName="BusinessLogic.Maintenance.ProductInfoManagerBLL" SelectMethod="GetProductInfoByID">
                <SelectParameters>
                    <asp:ControlParameter Name="productID" ControlID="sgvProductInfo" PropertyName="SelectedValue" Type="Int32" />
                </SelectParameters>
            </cc1:DataTableSource>
            <cc1:DataTableSource ID="dtsProductCategory" runat="server" TypeName="BusinessLogic.Maintenance.ProductCategoryManagerBLL" SelectMethod="GetAllProductCategory" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
