<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="TeamBuild.aspx.cs" Inherits="LS.TeamBuild.TeamBuild" Title="Team Build" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function EnterTextBox() {
            var e = window.event;
            if (e && e.keyCode == 13) {
                if (e.preventDefault) { e.preventDefault(); } else { e.returnValue = false; }
                document.getElementById('<%= imgSearch.ClientID %>').click();
            }
        }
    </script>
    <div>
        <cc1:SmartImageButton ID="imgAdd" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Build Team" ToolTip="Build Team" OnClick="imgAdd_Click" CausesValidation="false" />
        <cc1:SmartImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Modify Team" ToolTip="Modify Team" OnClick="imgEdit_Click" CausesValidation="false" />
    </div>
    <h3><asp:Label ID="lblTitle" runat="server" Text="Production Line Stop Team" /></h3>
    <asp:Label ID="lblView" runat="server" Text="Line Stops" />
    <asp:UpdatePanel ID="uplTeamBuildTask" runat="server">
        <ContentTemplate>
            LineStopID: <asp:TextBox ID="txtSearch" runat="server" />
            <asp:ImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" CausesValidation="false" />
            <cc1:SmartGridView ID="sgvTeamBuild" runat="server" DataSourceID="dtsgvTeam" DataKeyNames="LineStopID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnSelectedIndexChanging="sgvTeamBuild_SelectedIndexChanging" OnSelectedIndexChanged="sgvTeamBuild_SelectedIndexChanged" OnPageIndexChanged="sgvTeamBuild_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="LineStopID" HeaderText="LineStopID" />
                    <asp:BoundField DataField="LineName" HeaderText="Line" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="LineStopTime" HeaderText="Stop Time" />
                    <asp:BoundField DataField="StopTime" HeaderText="Break Down Time (min)" />
                </Columns>
                <SelectedRowStyle BackColor="#FFE08C" />
                <EmptyDataTemplate>No line stops.</EmptyDataTemplate>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsgvTeam" runat="server" TypeName="BusinessLogic.TeamBuild.TeamBuildBLL" SelectMethod="GetTeamList" OnSelecting="dtsgvTeam_Selecting">
                <SelectParameters>
                    <asp:SessionParameter Name="userID" SessionField="UserID" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
            <cc1:DataTableSource ID="dtsgvTeamByID" runat="server" TypeName="BusinessLogic.TeamBuild.TeamBuildBLL" SelectMethod="GetTeamListByID" OnSelecting="dtsgvTeamByID_Selecting">
                <SelectParameters>
                    <asp:SessionParameter Name="userID" SessionField="UserID" Type="String" />
                    <asp:ControlParameter Name="lineStopID" ControlID="txtSearch" PropertyName="Text" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Label ID="lblBuildDetail" runat="server" Text="Line Stop Details" />
    <asp:UpdatePanel ID="uplDetailView" runat="server">
        <ContentTemplate>
            <asp:FormView ID="fvTeamBuild" runat="server" DataSourceID="dtsTeamBuildDetail" OnPreRender="fvTeamBuild_PreRender" OnDataBound="fvTeamBuild_DataBound">
                <ItemTemplate>
                    LineStopID: <asp:Label ID="LineStopIDLabel" runat="server" Text='<%# Eval("LineStopID") %>' />
                    Line: <asp:Label ID="LineNameLabel" runat="server" Text='<%# Eval("LineName") %>' />
                    Product: <asp:Label ID="ProductNameLabel" runat="server" Text='<%# Eval("ProductName") %>' />
                    Stop Time: <asp:Label ID="LineStopTimeLabel" runat="server" Text='<%# Eval("LineStopTime") %>' />
                    Break Down Time: <asp:Label ID="StopTimeLabel" runat="server" Text='<%# Eval("StopTime") %>' />
                    Duty Department: <asp:Label ID="DeptNameLabel" runat="server" Text='<%# Eval("DeptName") %>' />
                    Filler: <asp:Label ID="lblUpdater" runat="server" Text='<%# Eval("Updater") %>' />
                    <asp:Panel ID="pnlStopReason" runat="server" Width="500px" />
                    <asp:Button ID="btnViewAttachment" runat="server" Text="View Attachment" OnPreRender="btnViewAttachment_PreRender" CausesValidation="false" UseSubmitBehavior="false" />
                </ItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsTeamBuildDetail" runat="server" TypeName="BusinessLogic.DetailFill.DetailFillBLL" SelectMethod="GetReportByLineStopID">
                <SelectParameters>
                    <asp:ControlParameter Name="lineStopID" ControlID="sgvTeamBuild" PropertyName="SelectedValue" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplBuildTeam" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlTeamBuild" runat="server" Visible="false">
                <asp:Label ID="lblTeam" runat="server" Text="Build Team" />
                <table>
                    <tr>
                        <td><asp:Label ID="lblAction" runat="server" Text="Role:" /><br />
                            <asp:ListBox ID="lbAction" runat="server" Rows="4" DataSourceID="dtsAction" DataTextField="TaskTypeName" DataValueField="TaskType" />
                            <cc1:DataTableSource ID="dtsAction" runat="server" TypeName="BusinessLogic.TeamBuild.TeamBuildBLL" SelectMethod="GetActionList" /></td>
                        <td><asp:Label ID="lblDepartment" runat="server" Text="Department:" />
                            <asp:DropDownList ID="ddlDepartment" runat="server" DataSourceID="dtsDepartment" DataTextField="DeptName" DataValueField="DeptID" AutoPostBack="true" />
                            <cc1:DataTableSource ID="dtsDepartment" runat="server" TypeName="BusinessLogic.DetailFill.DetailFillBLL" SelectMethod="GetDeptList" /><br />
                            <asp:ListBox ID="lbUnActionUser" runat="server" Rows="6" SelectionMode="Multiple" DataSourceID="dtsUnActionUser" DataTextField="UserName" DataValueField="UserID" />
                            <cc1:DataTableSource ID="dtsUnActionUser" runat="server" TypeName="BusinessLogic.UserManager.UserInfoManagerBLL" SelectMethod="GetUserListByDeptID">
                                <SelectParameters>
                                    <asp:ControlParameter Name="deptID" ControlID="ddlDepartment" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
                                </SelectParameters>
                            </cc1:DataTableSource></td>
                        <td><asp:Button ID="btnAdd" runat="server" Text="Add &gt;&gt;" OnClick="btnAdd_Click" /><br />
                            <asp:Button ID="btnDelete" runat="server" Text="&lt;&lt; Remove" OnClick="btnDelete_Click" />
                            <asp:UpdatePanel ID="uplActionMessage" runat="server" UpdateMode="Conditional">
                                <ContentTemplate>
                                    <asp:Label ID="lblActionMessage" runat="server" ForeColor="Red" />
                                </ContentTemplate>
                            </asp:UpdatePanel></td>
                        <td><asp:ListBox ID="lbActionUser" runat="server" Rows="8" DataTextField="ActionText" DataValueField="ActionValue" />
                            <cc1:DataTableSource ID="dtsActionUser" runat="server" TypeName="BusinessLogic.TeamBuild.TeamBuildBLL" SelectMethod="GetActionUser">
                                <SelectParameters>
                                    <asp:ControlParameter Name="lineStopID" ControlID="sgvTeamBuild" PropertyName="SelectedValue" Type="String" />
                                </SelectParameters>
                            </cc1:DataTableSource></td>
                    </tr>
                </table>
                <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplMessage" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="uplaeSubmit" runat="server" TargetControlID="uplBuildTeam" />
</asp:Content>
