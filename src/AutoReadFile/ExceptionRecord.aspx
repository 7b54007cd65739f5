<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="ExceptionRecord.aspx.cs" Inherits="LS.AutoReadFile.ExceptionRecord" Title="Exception Record" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Localize ID="Localize1" runat="server" Text="Exception Record" /></h3>
    <asp:Localize ID="Localize2" runat="server" Text="Production-file records whose line or product is not in the master data." />
    <div>
        <cc1:SmartImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Delete" ToolTip="Delete" OnClick="imgDelete_Click" OnClientClick="return confirm('Delete the selected record?');" />
    </div>
    <asp:Label ID="lblLineInfo" runat="server" Text="Exception Records" />
    <asp:Label ID="lblView" runat="server" Text="Search" />
    <asp:Label ID="lblLineID" runat="server" Text="Line Name:" />
    <asp:TextBox ID="txtLineName" runat="server" />
    <asp:Label ID="Label1" runat="server" Text="Product Name:" />
    <asp:TextBox ID="txtProductName" runat="server" />
    <asp:ImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <cc1:SmartGridView ID="sgvExceptionRecord" runat="server" DataSourceID="dtsExceptionRecord" DataKeyNames="RecordID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="LineName" HeaderText="Line Name" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product Name" />
                    <asp:BoundField DataField="LineStopTime" HeaderText="Line Stop Time" />
                    <asp:BoundField DataField="LineStartTime" HeaderText="Line Start Time" />
                    <asp:BoundField DataField="FileName" HeaderText="File" />
                    <asp:BoundField DataField="RecordTime" HeaderText="Recorded" />
                </Columns>
                <SelectedRowStyle BackColor="#FFE08C" />
                <EmptyDataTemplate>No exception records.</EmptyDataTemplate>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsERbyCondtion" runat="server" TypeName="BusinessLogic.AutoReadFile.ExceptionRecordBLL" SelectMethod="GetExceptionRecordByCondition" DeleteMethod="DeleteExceptionRecord" OnSelecting="dtsERbyCondtion_Selecting">
                <SelectParameters>
                    <asp:ControlParameter Name="LineName" ControlID="txtLineName" PropertyName="Text" Type="String" />
                    <asp:ControlParameter Name="ProductName" ControlID="txtProductName" PropertyName="Text" Type="String" />
                </SelectParameters>
                <DeleteParameters>
                    <asp:Parameter Name="RecordID" Type="Int32" />
                </DeleteParameters>
            </cc1:DataTableSource>
            <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="BusinessLogic.AutoReadFile.ExceptionRecordBLL" SelectMethod="GetExceptionRecord" />
            <cc1:DataTableSource ID="dtsExceptionRecord" runat="server" TypeName="BusinessLogic.AutoReadFile.ExceptionRecordBLL" SelectMethod="GetExceptionRecord" DeleteMethod="DeleteExceptionRecord">
                <DeleteParameters>
                    <asp:Parameter Name="RecordID" Type="Int32" />
                </DeleteParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="imgDelete" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgSearch" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender1" runat="server" TargetControlID="txtLineName" ServicePath="~/Maintenance/AutoComplete.asmx" ServiceMethod="GetLineNameList" MinimumPrefixLength="1" />
    <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" TargetControlID="txtProductName" ServicePath="~/Maintenance/AutoComplete.asmx" ServiceMethod="GetProductNameList" MinimumPrefixLength="1" />
</asp:Content>
