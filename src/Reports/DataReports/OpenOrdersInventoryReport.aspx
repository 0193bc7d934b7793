<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.OpenOrdersInventoryReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>Open orders inventory</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="DirectionPanel" runat="server">
    <h2>Open orders inventory</h2>
    Organization: <asp:DropDownList ID="ddlOrgs" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" />
    <asp:Button ID="GenerateReportButton" runat="server" Text="Show report" OnClick="GenerateReport" />
    <asp:Repeater ID="FullReportRepeater" runat="server" OnItemDataBound="OnFullRepeaterItemDataBound">
        <ItemTemplate>
            <h3><%# Eval("OrganizationName") %></h3>
            <asp:GridView ID="ReportGridview" runat="server" AutoGenerateColumns="false" EmptyDataText="No open orders">
                <Columns>
                    <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
                    <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
                    <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Customer catalogue code" />
                    <asp:BoundField DataField="ProductDescription" HeaderText="Product" />
                    <asp:BoundField DataField="Quantity" HeaderText="Quantity" DataFormatString="{0:0.##}" />
                    <asp:BoundField DataField="SendDate" HeaderText="Sent" DataFormatString="{0:d}" />
                    <asp:BoundField DataField="RequestedDelivaryDate" HeaderText="Requested delivery" DataFormatString="{0:d}" />
                    <asp:BoundField DataField="PlannedDelivaryDate" HeaderText="Planned delivery" DataFormatString="{0:d}" />
                </Columns>
            </asp:GridView>
        </ItemTemplate>
    </asp:Repeater>
</asp:Panel>
</form>
</body>
</html>
