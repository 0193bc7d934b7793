<%@ Page Title="LANVOVEX" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.Clients.ClientaddWoFrm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal ID="Literal21" runat="server" Text="<%$ Dict: clientAddWo.Title %>" /></h2>
    <asp:Literal ID="myLit" runat="server" />
    <asp:Label ID="ErrMsg" runat="server" CssClass="SC_Error" Visible="false" />
    <asp:Label ID="SuccessMsg" runat="server" CssClass="SC_Success" Visible="false" />
    <lq:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="TableWorkOrders" EnableInsert="true" Where="WorkOrderId == 0" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LANVOVEX.Bll.clsOrganization" SelectMethod="GetContractorsByClientId">
        <SelectParameters><asp:SessionParameter Name="clientId" SessionField="OrganizationId" Type="Int32" /></SelectParameters>
    </asp:ObjectDataSource>
    <asp:FormView ID="workOrderFrm" runat="server" DataSourceID="LinqDataSource1" DefaultMode="Insert" OnItemInserting="workOrderFrm_ItemInserting">
        <InsertItemTemplate>
            <table>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.ContractorId %>" /></td><td><asp:DropDownList ID="ContractorIdDdl" runat="server" DataSourceID="ObjectDataSource1" DataTextField="OrganizationName" DataValueField="OrganizationId" /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ClienteditWoForm.clientWoNum %>" /></td><td><asp:TextBox ID="CustomerWorkOrderNumberTextBox" runat="server" Text='<%# Bind("CustomerWorkOrderNumber") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.contractorWoNum %>" /></td><td><asp:TextBox ID="ContractorWorkOrderNumberTextBox" runat="server" Text='<%# Bind("ContractorWorkOrderNumber") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.Quantity %>" /></td><td><asp:TextBox ID="QuantityTextBox" runat="server" Text='<%# Bind("Quantity") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.CustomerPriority %>" /></td><td><asp:TextBox ID="CustomerPriorityTextBox" runat="server" Text='<%# Bind("CustomerPriority") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.SendDate %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="SendDateTextBox" runat="server" Text='<%# Bind("SendDate") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.RequestedDelivaryDate %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="RequestedDelivaryDateTextBox" runat="server" Text='<%# Bind("RequestedDelivaryDate") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.PlannedDelivaryDate %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="PlannedDelivaryDateTextBox" runat="server" Text='<%# Bind("PlannedDelivaryDate") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.ActualDelivaryDate %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="ActualDelivaryDateTextBox" runat="server" Text='<%# Bind("ActualDelivaryDate") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.DateFieldA %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="DateFieldATextBox" runat="server" Text='<%# Bind("DateFieldA") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.DateFieldB %>" /> (dd/MM/yyyy)</td><td><asp:TextBox ID="DateFieldBTextBox" runat="server" Text='<%# Bind("DateFieldB") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.OrderNumber %>" /></td><td><asp:TextBox ID="OrderNumberTextBox" runat="server" Text='<%# Bind("OrderNumber") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.Project %>" /></td><td><asp:TextBox ID="ProjectTextBox" runat="server" Text='<%# Bind("Project") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.CustomerCatalougeCode %>" /></td><td><asp:TextBox ID="CustomerCatalougeCodeTextBox" runat="server" Text='<%# Bind("CustomerCatalougeCode") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.ContractorCatalogueCode %>" /></td><td><asp:TextBox ID="ContractorCatalougeCodeTextBox" runat="server" Text='<%# Bind("ContractorCatalougeCode") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.ProductDescription %>" /></td><td><asp:TextBox ID="ProductDescriptionTextBox" runat="server" Text='<%# Bind("ProductDescription") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.TextFieldA %>" /></td><td><asp:TextBox ID="TextFieldATextBox" runat="server" Text='<%# Bind("TextFieldA") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.TextFieldB %>" /></td><td><asp:TextBox ID="TextFieldBTextBox" runat="server" Text='<%# Bind("TextFieldB") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.TextFieldC %>" /></td><td><asp:TextBox ID="TextFieldCTextBox" runat="server" Text='<%# Bind("TextFieldC") %>' /></td></tr>
            <tr><td><asp:Literal runat="server" Text="<%$ Dict: ContractoreditWoForm.Remarks %>" /></td><td><asp:TextBox ID="RemarksTextBox" runat="server" Text='<%# Bind("Remarks") %>' /></td></tr>
            </table>
            <asp:HiddenField ID="originalActualDeliveryDateHF" runat="server" Value='<%# Bind("originalActualDeliveryDate") %>' />
            <asp:HiddenField ID="disqualifyDateHF" runat="server" Value='<%# Bind("disqualifyDate") %>' />
            <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="<%$ Dict: clientAddWo.Add %>" />
        </InsertItemTemplate>
    </asp:FormView>
    <asp:Button ID="goBckBtn" runat="server" OnClick="goBckBtn_Click" CausesValidation="false" Text="<%$ Dict: clientAddWo.Back %>" />
</asp:Content>
