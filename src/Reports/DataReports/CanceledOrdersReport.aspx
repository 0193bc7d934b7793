<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.CanceledOrdersReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="Cancelled work orders" /></title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="DirectionPanel" runat="server">
    <h2><asp:Label ID="ReportTitleLabel" runat="server" Text="Cancelled work orders" /></h2>
    <asp:Panel ID="DemoPanel" runat="server">The share of cancelled work orders, by count and by quantity.</asp:Panel>
    <h3><asp:Label ID="ContractorsTitleLabel" runat="server" Text="My contractors" /></h3>
    <dxwgv:ASPxGridView ID="ContractorsGrid" runat="server">
        <Columns>
            <dxwgv:GridViewDataTextColumn FieldName="OrganizationName" Caption="Contractor" />
            <dxwgv:GridViewDataTextColumn FieldName="CancelledPercent" Caption="Cancelled (orders)" />
            <dxwgv:GridViewDataTextColumn FieldName="CanceledByQuantityPercent" Caption="Cancelled (quantity)" />
        </Columns>
    </dxwgv:ASPxGridView>
    <h3><asp:Label ID="CustomersGridTitle" runat="server" Text="My customers" /></h3>
    <dxwgv:ASPxGridView ID="CustomersGridView" runat="server">
        <Columns>
            <dxwgv:GridViewDataTextColumn FieldName="OrganizationName" Caption="Customer" />
            <dxwgv:GridViewDataTextColumn FieldName="CancelledPercent" Caption="Cancelled (orders)" />
            <dxwgv:GridViewDataTextColumn FieldName="CanceledByQuantityPercent" Caption="Cancelled (quantity)" />
        </Columns>
    </dxwgv:ASPxGridView>
</asp:Panel>
</form>
</body>
</html>
