<%@ Page Title="My alerts" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.MyAlerts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Marked rows</h2>
    <p>
        <asp:Button ID="NewAlertButton" runat="server" Text="New alert" OnClientClick="location.href = '/IXVALIN/CreateAlert.aspx'; return false;" />
        <asp:Button ID="AlertDefinitionsButton" runat="server" Text="My alerts" OnClientClick="location.href = '/IXVALIN/Alerts.aspx'; return false;" />
    </p>
    <asp:GridView ID="AlertsGrid" runat="server" DataSourceID="UserAlertsDataSource" AutoGenerateColumns="false" EmptyDataText="No marked rows">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="SelectBox" runat="server" />
                    <asp:HiddenField ID="MarkingIdHiddenField" runat="server" Value='<%# Eval("MarkingId") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="AlertName" HeaderText="Alert" />
            <asp:CheckBoxField DataField="IsCritical" HeaderText="Critical" />
            <asp:BoundField DataField="CustomerOrganizationName" HeaderText="Customer" />
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer's work order" />
            <asp:BoundField DataField="ContractorOrganizationName" HeaderText="Contractor" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor's work order" />
            <asp:BoundField DataField="Changes" HeaderText="Changes" />
            <asp:BoundField DataField="MarkDate" HeaderText="Marked" DataFormatString="{0:dd/MM/yyyy HH:mm}" />
            <asp:HyperLinkField DataTextField="SetNum" DataTextFormatString="Set {0}" DataNavigateUrlFields="SetNum" DataNavigateUrlFormatString="~/IXVALIN/AlertSet.aspx?SetNum={0}" />
        </Columns>
    </asp:GridView>
    <p><asp:Button ID="DeleteSelectedButton" runat="server" Text="Close selected" OnClick="DeleteSelected" /></p>
    <%-- AlertSetList 1: each row links to the alert set it came with. --%>
    <asp:SqlDataSource ID="UserAlertsDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="SELECT m.MarkingId, IF(@AlertSetList = 1, m.SetNum, NULL) AS SetNum, a.AlertName, a.IsCritical, m.Changes, m.MarkDate,
            w.CustomerOrganizationName, w.CustomerWorkOrderNumber, w.ContractorOrganizationName, w.ContractorWorkOrderNumber
            FROM TableAlertMarkings m LEFT JOIN TableAlertDefinitions a ON a.AlertId = m.AlertId JOIN WorkOrdersView w ON w.WorkOrderId = m.WorkOrderId
            WHERE m.UserId = @UserId AND m.IsOpen = 1 ORDER BY m.MarkDate DESC, m.MarkingId">
        <%-- The code adds the parameters; declared here, the collection exists when Mono restores it on postback. --%>
        <SelectParameters></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
