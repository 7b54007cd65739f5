<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="AccountManager.aspx.cs" Inherits="LS.UserManager.AccountManager" Title="Account Manager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:SmartImageButton ID="imgView" runat="server" ImageUrl="~/Images/blank.png" AlternateText="View" ToolTip="View" OnClick="imgView_Click" CausesValidation="false" />
    <cc1:SmartImageButton ID="imgAdd" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Add" ToolTip="Add" OnClick="imgAdd_Click" CausesValidation="false" />
    <cc1:SmartImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Edit" ToolTip="Edit" OnClick="imgEdit_Click" CausesValidation="false" />
    <cc1:SmartImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Delete" ToolTip="Delete" OnClick="imgDelete_Click" CausesValidation="false" />
    <h3><asp:Label ID="lblTitle" runat="server" Text="Account Manager" /></h3>
    <asp:Label ID="lblView" runat="server" Text="Users" />
    <asp:UpdatePanel ID="uplCondition" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblDept" runat="server" Text="Department:" />
            <asp:DropDownList ID="ddlSelectDept" runat="server" DataSourceID="odsBindDept" DataTextField="DeptName" DataValueField="DeptID"
                AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlSelectDept_SelectedIndexChanged">
                <asp:ListItem Text="All" Value="All" />
            </asp:DropDownList>
            <asp:Label ID="lblUserType" runat="server" Text="User type:" />
            <asp:DropDownList ID="ddlUserType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUserType_SelectedIndexChanged">
                <asp:ListItem Text="LS users" Value="1" Selected="True" />
                <asp:ListItem Text="Other users" Value="0" />
            </asp:DropDownList>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplView" runat="server" OnLoad="uplView_Load">
        <ContentTemplate>
            <cc1:SmartGridView ID="gvAllUser" runat="server" DataSourceID="dtsBindgvAllUser" DataKeyNames="UserID" AutoGenerateColumns="false"
                AllowPaging="true" PageSize="10" OnSelectedIndexChanged="gvAllUser_SelectedIndexChanged" OnPageIndexChanged="gvAllUser_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="UserID" HeaderText="User ID" />
                    <asp:BoundField DataField="UserName" HeaderText="Name" />
                    <asp:BoundField DataField="DeptName" HeaderText="Department" />
                    <asp:BoundField DataField="JobTitleName" HeaderText="Job Title" />
                    <asp:BoundField DataField="GroupName" HeaderText="Group" />
                    <asp:BoundField DataField="Email" HeaderText="E-mail" />
                </Columns>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsBindgvAllUser" runat="server" TypeName="BusinessLogic.UserManager.UserInfoManagerBLL"
                SelectMethod="GetUserByType" DeleteMethod="DeleteUser">
                <SelectParameters>
                    <asp:SessionParameter Name="userType" SessionField="UserType" Type="Int32" />
                </SelectParameters>
                <DeleteParameters>
                    <asp:Parameter Name="UserID" Type="String" />
                </DeleteParameters>
            </cc1:DataTableSource>
            <cc1:DataTableSource ID="dtsBindUserByDept" runat="server" TypeName="BusinessLogic.UserManager.UserInfoManagerBLL"
                SelectMethod="GetUserByDeptAndType" DeleteMethod="DeleteUser">
                <SelectParameters>
                    <asp:SessionParameter Name="deptID" SessionField="DeptID" Type="Int32" />
                    <asp:SessionParameter Name="userType" SessionField="UserType" Type="Int32" />
                </SelectParameters>
                <DeleteParameters>
                    <asp:Parameter Name="UserID" Type="String" />
                </DeleteParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="imgView" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgAdd" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgEdit" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgDelete" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplDelMessage" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblDelMessage" runat="server" ForeColor="Red" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplDetail" runat="server" OnLoad="uplDetail_Load">
        <ContentTemplate>
            <asp:Label ID="lblFunction" runat="server" Text="Detail View" />
            <asp:Button ID="btnReloadDept" runat="server" Text="Reload Departments" OnClick="btnReloadDept_Click" CausesValidation="false" />
            <asp:Button ID="btnReloadJobTitle" runat="server" Text="Reload Job Titles" OnClick="btnReloadJobTitle_Click" CausesValidation="false" />
            <asp:FormView ID="fvUser" runat="server" DataSourceID="dtsBindfvUser" DataKeyNames="UserID" OnDataBound="fvUser_DataBound">
                <ItemTemplate>
                    <table>
                        <tr><td>User ID:</td><td><asp:Label ID="UserIDLabel" runat="server" Text='<%# Eval("UserID") %>' /></td></tr>
                        <tr><td>Name:</td><td><asp:Label ID="UserNameLabel" runat="server" Text='<%# Eval("UserName") %>' /></td></tr>
                        <tr><td>Department:</td><td><asp:Label ID="DeptNameLabel" runat="server" Text='<%# Eval("DeptName") %>' /></td></tr>
                        <tr><td>Job title:</td><td><asp:Label ID="JobTitleNameLabel" runat="server" Text='<%# Eval("JobTitleName") %>' /></td></tr>
                        <tr><td>Group:</td><td><asp:Label ID="GroupNameLabel" runat="server" Text='<%# Eval("GroupName") %>' /></td></tr>
                        <tr><td>E-mail:</td><td><asp:Label ID="EmailLabel" runat="server" Text='<%# Eval("Email") %>' /></td></tr>
                    </table>
                </ItemTemplate>
                <EditItemTemplate>
                    <table>
                        <tr><td>User ID:</td><td><asp:Label ID="UserIDLabel" runat="server" Text='<%# Eval("UserID") %>' /></td></tr>
                        <tr><td>Name:</td><td><asp:TextBox ID="UserNameTextBox" runat="server" Text='<%# Bind("UserName") %>' /></td></tr>
                        <tr><td>Password:</td><td><asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" Text='<%# Bind("Password") %>' /> (blank: unchanged)</td></tr>
                        <tr><td>Department:</td><td>
                            <asp:DropDownList ID="ddlDept" runat="server" DataSourceID="odsBindDept" DataTextField="DeptName" DataValueField="DeptID" AppendDataBoundItems="true"
                                SelectedValue='<%# Eval("DeptID") %>' OnSelectedIndexChanged="ddlDept_SelectedIndexChanged">
                                <asp:ListItem Text="Please select" Value="" />
                            </asp:DropDownList>
                            <asp:HiddenField ID="hfDept" runat="server" Value='<%# Bind("DeptID") %>' /></td></tr>
                        <tr><td>Job title:</td><td>
                            <asp:DropDownList ID="ddlJobTitle" runat="server" DataSourceID="odsBindJobTitle" DataTextField="JobTitleName" DataValueField="JobTitleID" AppendDataBoundItems="true"
                                SelectedValue='<%# Eval("JobTitleID") %>' OnSelectedIndexChanged="ddlJobTitle_SelectedIndexChanged">
                                <asp:ListItem Text="Please select" Value="" />
                            </asp:DropDownList>
                            <asp:HiddenField ID="hfJobTitle" runat="server" Value='<%# Bind("JobTitleID") %>' /></td></tr>
                        <tr><td>Group:</td><td><asp:DropDownList ID="ddlGroup" runat="server" DataSourceID="odsBindGroup" DataTextField="GroupName" DataValueField="GroupID" SelectedValue='<%# Bind("GroupID") %>' /></td></tr>
                        <tr><td>E-mail:</td><td><asp:TextBox ID="EmailTextBox" runat="server" Text='<%# Bind("Email") %>' /></td></tr>
                        <tr><td>User type:</td><td><asp:DropDownList ID="ddlLS" runat="server" SelectedValue='<%# Bind("LS") %>'>
                            <asp:ListItem Text="LS user" Value="1" />
                            <asp:ListItem Text="Other user" Value="0" />
                        </asp:DropDownList></td></tr>
                    </table>
                    <asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Update" />
                </EditItemTemplate>
                <InsertItemTemplate>
                    <table>
                        <tr><td>User ID:</td><td><asp:TextBox ID="UserIDTextBox" runat="server" Text='<%# Bind("UserID") %>' /></td></tr>
                        <tr><td>Name:</td><td><asp:TextBox ID="UserNameTextBox" runat="server" Text='<%# Bind("UserName") %>' /></td></tr>
                        <tr><td>Password:</td><td><asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" Text='<%# Bind("Password") %>' /></td></tr>
                        <tr><td>Department:</td><td>
                            <asp:DropDownList ID="ddlDept" runat="server" DataSourceID="odsBindDept" DataTextField="DeptName" DataValueField="DeptID" AppendDataBoundItems="true"
                                OnSelectedIndexChanged="ddlDept_SelectedIndexChanged">
                                <asp:ListItem Text="Please select" Value="" />
                            </asp:DropDownList>
                            <asp:HiddenField ID="hfDept" runat="server" Value='<%# Bind("DeptID") %>' /></td></tr>
                        <tr><td>Job title:</td><td>
                            <asp:DropDownList ID="ddlJobTitle" runat="server" DataSourceID="odsBindJobTitle" DataTextField="JobTitleName" DataValueField="JobTitleID" AppendDataBoundItems="true"
                                OnSelectedIndexChanged="ddlJobTitle_SelectedIndexChanged">
                                <asp:ListItem Text="Please select" Value="" />
                            </asp:DropDownList>
                            <asp:HiddenField ID="hfJobTitle" runat="server" Value='<%# Bind("JobTitleID") %>' /></td></tr>
                        <tr><td>Group:</td><td><asp:DropDownList ID="ddlGroup" runat="server" DataSourceID="odsBindGroup" DataTextField="GroupName" DataValueField="GroupID" SelectedValue='<%# Bind("GroupID") %>' /></td></tr>
                        <tr><td>E-mail:</td><td><asp:TextBox ID="EmailTextBox" runat="server" Text='<%# Bind("Email") %>' /></td></tr>
                        <tr><td>User type:</td><td><asp:DropDownList ID="ddlLS" runat="server" SelectedValue='<%# Bind("LS") %>'>
                            <asp:ListItem Text="LS user" Value="1" />
                            <asp:ListItem Text="Other user" Value="0" />
                        </asp:DropDownList></td></tr>
                    </table>
                    <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Insert" />
                </InsertItemTemplate>
                <EmptyDataTemplate>Select a user in the list.</EmptyDataTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsBindfvUser" runat="server" TypeName="BusinessLogic.UserManager.UserInfoManagerBLL"
                SelectMethod="GetUserByID" InsertMethod="InsertUser" UpdateMethod="UpdateUser" OnInserted="dtsBindfvUser_Inserted" OnUpdated="dtsBindfvUser_Updated">
                <SelectParameters>
                    <asp:ControlParameter Name="userID" ControlID="gvAllUser" PropertyName="SelectedValue" Type="String" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="UserID" Type="String" />
                    <asp:Parameter Name="UserName" Type="String" />
                    <asp:Parameter Name="Password" Type="String" />
                    <asp:Parameter Name="Email" Type="String" />
                    <asp:Parameter Name="DeptID" Type="Int32" />
                    <asp:Parameter Name="JobTitleID" Type="Int32" />
                    <asp:Parameter Name="GroupID" Type="Int32" />
                    <asp:Parameter Name="LS" Type="Int32" />
                </InsertParameters>
                <UpdateParameters>
                    <asp:Parameter Name="UserID" Type="String" />
                    <asp:Parameter Name="UserName" Type="String" />
                    <asp:Parameter Name="Password" Type="String" />
                    <asp:Parameter Name="Email" Type="String" />
                    <asp:Parameter Name="DeptID" Type="Int32" />
                    <asp:Parameter Name="JobTitleID" Type="Int32" />
                    <asp:Parameter Name="GroupID" Type="Int32" />
                    <asp:Parameter Name="LS" Type="Int32" />
                </UpdateParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="imgView" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgAdd" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgEdit" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="imgDelete" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplMessage" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:ObjectDataSource ID="odsBindDept" runat="server" TypeName="BusinessLogic.UserManager.DeptManagerBLL" SelectMethod="GetAllDept" />
    <asp:ObjectDataSource ID="odsBindJobTitle" runat="server" TypeName="BusinessLogic.UserManager.JobTitleManagerBLL" SelectMethod="GetAllJobTitle" />
    <asp:ObjectDataSource ID="odsBindGroup" runat="server" TypeName="BusinessLogic.UserManager.UserGroupManagerBLL" SelectMethod="GetAllUserGroup" />
    <asp:Localize ID="Localize1" runat="server" Text="Pick a user in the list, then view, edit or delete it with the buttons above." />
    <asp:Localize ID="Localize2" runat="server" Text="Reload the lists after departments or job titles change." />
</asp:Content>
