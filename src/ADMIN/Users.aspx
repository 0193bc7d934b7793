<%@ Page Title="Users" Language="C#" MasterPageFile="~/ADMIN/AdminMaster.master" AutoEventWireup="true" Inherits="LANVOVEX.ADMIN.Users" %>
<asp:Content ID="Content2" ContentPlaceHolderID="mainContent" runat="server">
    <a href="UserCard.aspx?UserId=new"><%= LANVOVEX.Dictionary.Translate("Users.NewUser") %></a>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource1" AutoGenerateColumns="false" DataKeyNames="UserId">
        <Columns>
            <asp:HyperLinkField DataTextField="UserName" DataNavigateUrlFields="UserId" DataNavigateUrlFormatString="UserCard.aspx?UserId={0}" HeaderText="<%$ Dict: Users.UserName %>" />
            <asp:BoundField DataField="FullName" HeaderText="<%$ Dict: Users.FullName %>" />
            <asp:TemplateField HeaderText="<%$ Dict: Users.Organization %>">
                <ItemTemplate>
                    <asp:DropDownList ID="ddlOrg" runat="server" Enabled="false" DataSourceID="linqOrgDataSource" DataTextField="OrganizationName" DataValueField="OrganizationId"
                        AppendDataBoundItems="true" SelectedValue='<%# Eval("OrganiztionId") %>'><asp:ListItem Value="" Text="" /></asp:DropDownList>
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="<%$ Dict: Users.Role %>">
                <ItemTemplate>
                    <asp:DropDownList ID="ddlRoll" runat="server" Enabled="false" DataSourceID="linqRollsDataSource" DataTextField="RollDescription" DataValueField="RollId"
                        AppendDataBoundItems="true" SelectedValue='<%# Eval("RollId") %>'><asp:ListItem Value="" Text="" /></asp:DropDownList>
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Email" HeaderText="<%$ Dict: Users.Email %>" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" CommandArgument='<%# Eval("UserId") %>' OnClick="btnDelete_Click"
                        OnClientClick="return confirm('Delete this user?');" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LANVOVEX.Bll.clsUser" SelectMethod="GetUsers" />
    <lq:LinqDataSource ID="linqOrgDataSource" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="TableOrganizations" />
    <lq:LinqDataSource ID="linqRollsDataSource" runat="server" ContextTypeName="LANVOVEX.Dal.lqLookupsDataContext" TableName="LookupRolls" />
</asp:Content>
