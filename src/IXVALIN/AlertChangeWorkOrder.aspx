<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.AlertChangeWorkOrder" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>LANVOVEX: work order change</title>
    <link href="../Style/Ixvalin_Stylesheet_v9.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <h2>Work order change</h2>
    <asp:HiddenField ID="alertChangeIdHF" runat="server" />
    <asp:FormView ID="InfoFormView" runat="server" DataSourceID="AlertChangeCodeDS" EmptyDataText="This link is not valid.">
        <ItemTemplate>
            <table>
                <tr><td>Customer</td><td><%# Eval("CustomerOrganizationName") %></td></tr>
                <tr><td>Contractor</td><td><%# Eval("ContractorOrganizationName") %></td></tr>
                <tr><td>Customer work order</td><td><%# Eval("CustomerWorkOrderNumber") %></td></tr>
                <tr><td>Contractor work order</td><td><%# Eval("ContractorWorkOrderNumber") %></td></tr>
                <tr><td>Customer catalogue code</td><td><%# Eval("CustomerCatalougeCode") %></td></tr>
                <tr><td>Product</td><td><%# Eval("ProductDescription") %></td></tr>
                <tr><td>Quantity</td><td><%# Eval("Quantity") %></td></tr>
                <tr><td>Requested delivery date</td><td><%# Eval("RequestedDelivaryDate", "{0:dd/MM/yyyy}") %></td></tr>
                <tr><td>Planned delivery date (dd/MM/yyyy)</td><td><asp:TextBox ID="PlannedDelivaryDate" runat="server" Text='<%# Eval("PlannedDelivaryDate", "{0:dd/MM/yyyy}") %>' /></td></tr>
                <tr><td>Comment</td><td><asp:TextBox ID="TextFieldBBox" runat="server" TextMode="MultiLine" Text='<%# Eval("TextFieldB") %>' /></td></tr>
            </table>
            <asp:Button ID="SubmitButton" runat="server" Text="Submit" OnClick="SubmitChanges" />
        </ItemTemplate>
    </asp:FormView>
    <asp:Label ID="ErrorLabel" runat="server" CssClass="SC_Error" />
    <asp:SqlDataSource ID="AlertChangeCodeDS" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="SELECT w.* FROM WorkOrdersView w JOIN AlertChangeCodes a ON a.WorkOrderId = w.WorkOrderId WHERE a.ChangeId = @ChangeId">
        <SelectParameters></SelectParameters>
    </asp:SqlDataSource>
</form>
</body>
</html>
