<%@ Page Title="LANVOVEX" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.Clients.ClienteditWoForm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal ID="TitleLiteral" runat="server" Text="<%$ Dict: editWo.Title %>" /></h2>
    <asp:Label ID="errMsg" runat="server" CssClass="SC_Error" Text="<%$ Dict: editWo.Error %>" />
    <asp:Label ID="successMsg" runat="server" CssClass="SC_Success" Text="<%$ Dict: editWo.Success %>" Visible="false" EnableViewState="false" />
    <lq:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="TableWorkOrders" EnableUpdate="true" OnUpdated="LinqDataSource1_Updated" />
    <asp:FormView ID="FormView1" runat="server" DataSourceID="LinqDataSource1" DefaultMode="Edit" OnItemUpdating="FormView1_ItemUpdating">
        <EditItemTemplate>
            <asp:HiddenField ID="WorkOrderIdHF" runat="server" Value='<%# Bind("WorkOrderId") %>' />
            <table>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ClienteditWoForm.clientWoNum %>" /></td><td><asp:TextBox ID="CustomerWorkOrderNumberTextBox" runat="server" Text='<%# Bind("CustomerWorkOrderNumber") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.contractorWoNum %>" /></td><td><asp:TextBox ID="ContractorWorkOrderNumberTextBox" runat="server" Text='<%# Bind("ContractorWorkOrderNumber") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.Quantity %>" /></td><td><asp:TextBox ID="QuantityTextBox" runat="server" Text='<%# Bind("Quantity") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: editWo.QuantitySent %>" /></td><td><asp:TextBox ID="quantSentTxt" runat="server" /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.CustomerPriority %>" /></td><td><asp:TextBox ID="CustomerPriorityTextBox" runat="server" Text='<%# Bind("CustomerPriority") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.SendDate %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="SendDateTextBox" runat="server" Text='<%# Bind("SendDate", "{0:dd/MM/yyyy}") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.RequestedDelivaryDate %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="RequestedDelivaryDateTextBox" runat="server" Text='<%# Bind("RequestedDelivaryDate", "{0:dd/MM/yyyy}") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.PlannedDelivaryDate %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="PlannedDelivaryDateTextBox" runat="server" Text='<%# Bind("PlannedDelivaryDate", "{0:dd/MM/yyyy}") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.ActualDelivaryDate %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="ActualDelivaryDateTextBox" runat="server" Text='<%# Bind("ActualDelivaryDate", "{0:dd/MM/yyyy}") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.DateFieldA %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="DateFieldATextBox" runat="server" Text='<%# Bind("DateFieldA", "{0:dd/MM/yyyy}") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.DateFieldB %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="DateFieldBTextBox" runat="server" Text='<%# Bind("DateFieldB", "{0:dd/MM/yyyy}") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.ContractorLotNumber %>" /></td><td><asp:TextBox ID="ContractorLotNumberTextBox" runat="server" Text='<%# Bind("ContractorLotNumber") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.OrderNumber %>" /></td><td><asp:TextBox ID="OrderNumberTextBox" runat="server" Text='<%# Bind("OrderNumber") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.CustomerOrderNumber %>" /></td><td><asp:TextBox ID="CustomerOrderNumberTextBox" runat="server" Text='<%# Bind("CustomerOrderNumber") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.CustomerCatalougeCode %>" /></td><td><asp:TextBox ID="CustomerCatalougeCodeTextBox" runat="server" Text='<%# Bind("CustomerCatalougeCode") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.ContractorCatalogueCode %>" /></td><td><asp:TextBox ID="ContractorCatalogueCodeTextBox" runat="server" Text='<%# Bind("ContractorCatalogueCode") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.ProductDescription %>" /></td><td><asp:TextBox ID="ProductDescriptionTextBox" runat="server" Text='<%# Bind("ProductDescription") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.TextFieldA %>" /></td><td><asp:TextBox ID="TextFieldATextBox" runat="server" Text='<%# Bind("TextFieldA") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.TextFieldB %>" /></td><td><asp:TextBox ID="TextFieldBTextBox" runat="server" Text='<%# Bind("TextFieldB") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.TextFieldC %>" /></td><td><asp:TextBox ID="TextFieldCTextBox" runat="server" Text='<%# Bind("TextFieldC") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.Remarks %>" /></td><td><asp:TextBox ID="RemarksTextBox" runat="server" Text='<%# Bind("Remarks") %>' /></td></tr>
            </table>
            <asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="<%$ Dict: editWo.Update %>" />
        </EditItemTemplate>
    </asp:FormView>
    <asp:Button ID="goBackBtn" runat="server" OnClick="goBackBtn_Click" CausesValidation="false" Text="<%$ Dict: clientAddWo.Back %>" />
</asp:Content>
