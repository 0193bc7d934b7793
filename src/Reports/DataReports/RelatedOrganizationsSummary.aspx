<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.RelatedOrganizationsSummary" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>Related organizations summary</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="DirectionPanel" runat="server">
    <asp:Panel ID="DemoPanel" runat="server">Your customers and your contractors.</asp:Panel>
    <h3>Customers</h3>
    <asp:GridView ID="CustomersGrid" runat="server" AutoGenerateColumns="false" EmptyDataText="No customers">
        <Columns>
            <asp:BoundField DataField="OrganizationName" HeaderText="Organization" />
            <asp:BoundField DataField="ContactPerson" HeaderText="Contact person" />
            <asp:BoundField DataField="ContactPersonPhone" HeaderText="Phone" />
            <asp:BoundField DataField="ContactPersonEmail" HeaderText="Email" />
            <asp:BoundField DataField="Address" HeaderText="Address" />
        </Columns>
    </asp:GridView>
    <h3>Contractors</h3>
    <asp:GridView ID="ContractorsGrid" runat="server" AutoGenerateColumns="false" EmptyDataText="No contractors">
        <Columns>
            <asp:BoundField DataField="OrganizationName" HeaderText="Organization" />
            <asp:BoundField DataField="ContactPerson" HeaderText="Contact person" />
            <asp:BoundField DataField="ContactPersonPhone" HeaderText="Phone" />
            <asp:BoundField DataField="ContactPersonEmail" HeaderText="Email" />
            <asp:BoundField DataField="Address" HeaderText="Address" />
        </Columns>
    </asp:GridView>
</asp:Panel>
</form>
</body>
</html>
