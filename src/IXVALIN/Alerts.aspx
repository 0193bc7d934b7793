<%@ Page Title="Alerts" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.Alerts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>My alerts</h2>
    <p><asp:Label ID="MessageLabel" runat="server" CssClass="SC_Message" /></p>
    <p><a href="/IXVALIN/CreateAlert.aspx">New alert</a> | <a href="/IXVALIN/MyAlerts.aspx">Marked rows</a></p>
    <asp:GridView ID="AlertsGrid" runat="server" DataSourceID="AlertsDataSource" DataKeyNames="AlertId" AutoGenerateColumns="false" EmptyDataText="No alerts yet">
        <Columns>
            <asp:BoundField DataField="AlertName" HeaderText="Alert" />
            <asp:CheckBoxField DataField="ActionEmail" HeaderText="Mail" />
            <asp:CheckBoxField DataField="ActionMarkRow" HeaderText="Mark row" />
            <asp:CheckBoxField DataField="IsCritical" HeaderText="Critical" />
            <asp:BoundField DataField="Organizations" HeaderText="Organizations" />
            <asp:HyperLinkField Text="Edit" DataNavigateUrlFields="AlertId" DataNavigateUrlFormatString="~/IXVALIN/CreateAlert.aspx?AlertId={0}" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="DeleteButton" runat="server" CommandName="Delete" Text="Delete" OnClientClick='<%# "return confirm(\"" + ConfirmDictMessage() + "\");" %>' /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="AlertsDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="SELECT a.AlertId, a.AlertName, a.ActionEmail, a.ActionMarkRow, a.IsCritical,
            (SELECT GROUP_CONCAT(o.OrganizationName ORDER BY o.OrganizationName SEPARATOR ', ') FROM TableAlertOrganizations ao
             JOIN TableOrganizationRelations r ON r.RelationId = ao.RelationId
             JOIN TableOrganizations o ON o.OrganizationId = IF(r.CustomerId = @OrganizationId, r.ContractorId, r.CustomerId)
             WHERE ao.AlertId = a.AlertId) AS Organizations
            FROM TableAlertDefinitions a WHERE a.UserId = @UserId ORDER BY a.AlertName"
        DeleteCommand="DELETE FROM TableAlertOrganizations WHERE AlertId = @AlertId AND EXISTS (SELECT 1 FROM TableAlertDefinitions a WHERE a.AlertId = @AlertId AND a.UserId = @UserId);
            DELETE FROM TableAlertDefinitions WHERE AlertId = @AlertId AND UserId = @UserId">
        <SelectParameters>
            <asp:SessionParameter Name="UserId" SessionField="UserId" Type="Int32" />
            <asp:SessionParameter Name="OrganizationId" SessionField="OrganizationId" Type="Int32" />
        </SelectParameters>
        <DeleteParameters>
            <asp:Parameter Name="AlertId" Type="Int32" />
            <asp:SessionParameter Name="UserId" SessionField="UserId" Type="Int32" />
        </DeleteParameters>
    </asp:SqlDataSource>
</asp:Content>
