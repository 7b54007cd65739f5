<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="DeptManager.aspx.cs" Inherits="LS.UserManager.DeptManager" Title="Dept Manager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Localize ID="Localize1" runat="server" Text="Departments" /></h3>
    <asp:Localize ID="Localize2" runat="server" Text="Select a department to edit it; the form adds a new one otherwise." />
    <cc1:SmartImageButton ID="ibtnDelete" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Delete" ToolTip="Delete" OnClick="ibtnDelete_Click" CausesValidation="false" />
    <asp:UpdatePanel ID="uplDept" runat="server">
        <ContentTemplate>
            <cc1:SmartGridView ID="gvDept" runat="server" DataSourceID="dtsDept" DataKeyNames="DeptID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnSelectedIndexChanged="gvDept_SelectedIndexChanged" OnPageIndexChanged="gvDept_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="DeptID" HeaderText="ID" />
                    <asp:BoundField DataField="DeptName" HeaderText="Department" />
                    <asp:BoundField DataField="ParentName" HeaderText="Parent" />
                </Columns>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsDept" runat="server" TypeName="BusinessLogic.UserManager.DeptManagerBLL" SelectMethod="GetAllDept"
                DeleteMethod="DeleteDept" OnDeleted="dtsDept_Deleted">
                <DeleteParameters>
                    <asp:Parameter Name="DeptID" Type="Int32" />
                </DeleteParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="ibtnDelete" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplDeptDetail" runat="server" OnLoad="uplDeptDetail_Load">
        <ContentTemplate>
            <asp:FormView ID="fvDeptDetail" runat="server" DataSourceID="dtsDeptDetail" DataKeyNames="DeptID" DefaultMode="Insert">
                <EditItemTemplate>
                    <table>
                        <tr><td>ID:</td><td><asp:Label ID="DeptIDLabel" runat="server" Text='<%# Eval("DeptID") %>' /></td></tr>
                        <tr><td>Department:</td><td><asp:TextBox ID="DeptNameTextBox" runat="server" Text='<%# Bind("DeptName") %>' /></td></tr>
                        <tr><td>Parent:</td><td>
                            <asp:DropDownList ID="DropParentItem" runat="server" DataSourceID="dtsParentDept" DataTextField="DeptName" DataValueField="DeptID" OnDataBound="DropParentItem_DataBound" />
                            <asp:HiddenField ID="hfParent" runat="server" Value='<%# Bind("ParentID") %>' /></td></tr>
                    </table>
                    <%-- Mono runs a control's own DataBinding handler before its Bind sets the value, so the parent is
                         copied into DropParentItem when this panel binds, after hfParent and DropParentItem. --%>
                    <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSumbit_PreRender" OnDataBinding="hfParent_DataBinding">
                        <asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Update" OnClick="UpdateButton_Click" />
                    </asp:Panel>
                </EditItemTemplate>
                <InsertItemTemplate>
                    <table>
                        <tr><td>Department:</td><td><asp:TextBox ID="DeptNameTextBox" runat="server" Text='<%# Bind("DeptName") %>' /></td></tr>
                        <tr><td>Parent:</td><td>
                            <asp:DropDownList ID="DropParentItem" runat="server" DataSourceID="dtsParentDept" DataTextField="DeptName" DataValueField="DeptID" OnDataBound="DropParentItem_DataBound"
                                SelectedValue='<%# Bind("ParentID") %>' /></td></tr>
                    </table>
                    <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSumbit_PreRender">
                        <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Insert" />
                    </asp:Panel>
                </InsertItemTemplate>
            </asp:FormView>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" Visible="false" />
            <cc1:DataTableSource ID="dtsDeptDetail" runat="server" TypeName="BusinessLogic.UserManager.DeptManagerBLL" SelectMethod="GetDeptByID"
                InsertMethod="InsertDept" UpdateMethod="UpdateDept" OnInserted="dtsDeptDetail_Inserted" OnUpdated="dtsDeptDetail_Updated">
                <SelectParameters>
                    <asp:ControlParameter Name="DeptID" ControlID="gvDept" PropertyName="SelectedValue" Type="Int32" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="DeptName" Type="String" />
                    <asp:Parameter Name="ParentID" Type="Int32" />
                </InsertParameters>
                <UpdateParameters>
                    <asp:Parameter Name="DeptID" Type="Int32" />
                    <asp:Parameter Name="DeptName" Type="String" />
                    <asp:Parameter Name="ParentID" Type="Int32" />
                </UpdateParameters>
            </cc1:DataTableSource>
            <cc1:DataTableSource ID="dtsParentDept" runat="server" TypeName="BusinessLogic.UserManager.DeptManagerBLL" SelectMethod="GetAllDept" />
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="ibtnDelete" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="UpdatePanelAnimationExtender1" runat="server" TargetControlID="uplDeptDetail">
        <Animations><OnUpdating><ScriptAction Script="ll();" /></OnUpdating><OnUpdated><ScriptAction Script="ll2();" /></OnUpdated></Animations>
    </ajaxToolkit:UpdatePanelAnimationExtender>
</asp:Content>
