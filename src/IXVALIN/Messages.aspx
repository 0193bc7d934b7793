<%@ Page Title="Messages" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.Messages" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Messages</h2>
    <p><asp:HyperLink ID="NewMessageLink" runat="server" NavigateUrl="~/IXVALIN/EditMessage.aspx?MsgId=-1" Text="New message" /></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="MessagesDataSource" AutoGenerateColumns="false" OnPreRender="GridView1_PreRender">
        <Columns>
            <asp:BoundField DataField="MsgTitle" HeaderText="Title" />
            <asp:BoundField DataField="MsgText" HeaderText="Text" />
            <asp:CheckBoxField DataField="DisplayMsg" HeaderText="Shown" />
            <asp:BoundField DataField="ExpirationDate" HeaderText="Expires" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="Organizations" HeaderText="Shown to" />
            <asp:TemplateField>
                <ItemTemplate><asp:HyperLink ID="editLink" runat="server" Text="Edit" NavigateUrl='<%# Eval("MsgId", "~/IXVALIN/EditMessage.aspx?MsgId={0}") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate><asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" CommandArgument='<%# Eval("MsgId") %>' OnClick="btnDelete_OnClick" OnClientClick="return confirm('Delete this message?');" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div id="divEmptyGrid" runat="server">
        No messages yet.
        <asp:ImageButton ID="imgAddNewOnNoRows" runat="server" AlternateText="Write a message" OnClick="imgAddNewOnNoRows_Click" />
    </div>
    <asp:SqlDataSource ID="MessagesDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="SELECT m.MsgId, m.MsgTitle, m.MsgText, m.DisplayMsg, m.ExpirationDate,
            (SELECT GROUP_CONCAT(o.OrganizationName ORDER BY o.OrganizationName SEPARATOR ', ') FROM TableMessagesRelations r
             JOIN TableOrganizations o ON o.OrganizationId = r.OrganizationId WHERE r.MsgId = m.MsgId AND r.DisplayMsg = 1) AS Organizations
            FROM TableMessages m WHERE m.OrganizationId = @OrganizationId ORDER BY m.DateCreated DESC">
        <SelectParameters><asp:SessionParameter Name="OrganizationId" SessionField="OrganizationId" Type="Int32" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
