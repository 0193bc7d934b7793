<%@ Page Title="Alert set" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.AlertSet" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="TitleLabel" runat="server" Text="Work orders of the alert" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="AlertSetGrid" runat="server" DataSourceID="AlertSetDataSource" AutoGenerateColumns="false" EmptyDataText="No work orders">
                <Columns>
                    <asp:BoundField DataField="AlertName" HeaderText="Alert" />
                    <asp:BoundField DataField="CustomerOrganizationName" HeaderText="Customer" />
                    <asp:TemplateField HeaderText="Customer's work order">
                        <ItemTemplate>
                            <asp:HiddenField ID="WorkOrderIdHiddenField" runat="server" Value='<%# Eval("WorkOrderId") %>' />
                            <asp:TextBox ID="CustomerWorkOrderNumberTextBox" runat="server" Text='<%# Eval("CustomerWorkOrderNumber") %>' Enabled='<%# IsClient() %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="ContractorOrganizationName" HeaderText="Contractor" />
                    <asp:TemplateField HeaderText="Contractor's work order">
                        <ItemTemplate><asp:TextBox ID="SupplierWorkOrderNumberTextBox" runat="server" Text='<%# Eval("ContractorWorkOrderNumber") %>' Enabled='<%# !IsClient() %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Quantity">
                        <ItemTemplate><asp:TextBox ID="QuantityTextBox" runat="server" Columns="8" Text='<%# Eval("Quantity") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Requested date">
                        <ItemTemplate><asp:TextBox ID="RequestedDelivaryDateTextBox" runat="server" Columns="10" Text='<%# Eval("RequestedDelivaryDate", "{0:dd/MM/yyyy}") %>' Enabled='<%# IsClient() %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Planned date">
                        <ItemTemplate><asp:TextBox ID="PlannedDelivaryDateTextBox" runat="server" Columns="10" Text='<%# Eval("PlannedDelivaryDate", "{0:dd/MM/yyyy}") %>' Enabled='<%# !IsClient() %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Changes" HeaderText="Changes" />
                </Columns>
            </asp:GridView>
            <p><asp:Button ID="UpdateButton" runat="server" Text="Save all" OnClick="UpdateAll" /> <asp:Label ID="MessageLabel" runat="server" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Saving...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:SqlDataSource ID="AlertSetDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="SELECT w.WorkOrderId, a.AlertName, w.CustomerOrganizationName, w.CustomerWorkOrderNumber, w.ContractorOrganizationName, w.ContractorWorkOrderNumber,
            w.Quantity, w.RequestedDelivaryDate, w.PlannedDelivaryDate, m.Changes
            FROM TableAlertMarkings m LEFT JOIN TableAlertDefinitions a ON a.AlertId = m.AlertId JOIN WorkOrdersView w ON w.WorkOrderId = m.WorkOrderId
            WHERE m.SetNum = @AlertSet AND m.UserId = @UserId ORDER BY m.MarkingId">
        <%-- The code adds the parameters; declared here, the collection exists when Mono restores it on postback. --%>
        <SelectParameters></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
