<%@ Page Title="LANVOVEX" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.Inventory2" %>
<%-- The open work orders of the signed-in organization (grid in server mode); ?IsClient[&ContractorId=] customer view, else [?ClientID=] contractor view. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
    // The ids of the ticked rows go to the hidden field the server reads (RemoveSelectedPaka, MarkSelectedAsDebate).
    function GatherWorkOrders(fieldName) {
        var ids = [], boxes = document.getElementsByName('WorkOrderSelect');
        for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
        document.querySelector('[id$=' + fieldName + ']').value = ids.join(',');
        return ids.length > 0;
    }
</script>
<asp:HiddenField ID="DemoEnabled" runat="server" />
<asp:HiddenField ID="CheckBoxesHiddenField" runat="server" />
<asp:HiddenField ID="WorkOrdersHiddenField" runat="server" />
<lq:LinqDataSource ID="InventoryDataSource" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="WorkOrdersViews" EnableInsert="true" EnableUpdate="true" />
<asp:SqlDataSource ID="InventorySQLDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>" />
<lq:LinqDataSource ID="DistributionDataSource" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="WorkOrdersViews" Where="originalWoForDist == @MasterWorkWorderID" OrderBy="WorkOrderId">
    <WhereParameters><asp:SessionParameter Name="MasterWorkWorderID" SessionField="MasterWorkWorderID" Type="Int32" /></WhereParameters>
</lq:LinqDataSource>
<asp:SqlDataSource ID="DeleteReasonsDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>" SelectCommand="GalveRo_GetCancelReasons" SelectCommandType="StoredProcedure">
    <SelectParameters></SelectParameters><%-- OrganizationId is added in code; Mono loads its view state only into a collection made before --%>
</asp:SqlDataSource>
<dxdl:LinqServerModeDataSource ID="InventoryDataSourceServer" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="WorkOrdersViews" EnableInsert="true" EnableUpdate="true" OnSelecting="InventoryDataSourceServerSelecting" />
<asp:UpdatePanel ID="InventoryUpdatePanel" runat="server"><ContentTemplate><asp:Label ID="TestLabel" runat="server" /></ContentTemplate></asp:UpdatePanel>
<div class="SC_Toolbar">
    <dxe:ASPxButton ID="ExportToXLS" runat="server" Text="XLS" OnClick="btnXlsExport_Click" />
    <dxe:ASPxButton ID="ExportToXLSx" runat="server" Text="XLSX" OnClick="btnXlsxExport_Click" />
    <dxe:ASPxButton ID="ExportToPDF" runat="server" Text="PDF" OnClick="btnPdfExport_Click" />
    <dxe:ASPxButton ID="ExportToRTF" runat="server" Text="RTF" OnClick="btnRtfExport_Click" />
    <dxe:ASPxButton ID="ExportToCSV" runat="server" Text="CSV" OnClick="btnCsvExport_Click" />
    <asp:Button ID="DeleteSelectedButton" runat="server" Text="<%$ Dict: Inventory.DeleteSelected %>" OnClick="RemoveSelectedPaka" OnClientClick="return GatherWorkOrders('ToRemoveArrayHiddenField');" />
    <asp:Button ID="MarkSelectedDebate" runat="server" Text="<%$ Dict: Inventory.ToggleDebate %>" OnClick="MarkSelectedAsDebate" OnClientClick="return GatherWorkOrders('ToggleDebateArrayHiddenField');" />
    <asp:HyperLink ID="INV1LinkTMP" runat="server" NavigateUrl="~/IXVALIN/Inventory1.aspx" Visible="false" />
</div>
<asp:HiddenField ID="ToRemoveArrayHiddenField" runat="server" />
<asp:HiddenField ID="ToggleDebateArrayHiddenField" runat="server" />
<asp:Label ID="TMPMessageLabel" runat="server" />
<div class="SC_Error"><%: LANVOVEX.SessParam.EditFormErrorMessage %></div>
<asp:Table ID="MainSpliterTable" runat="server"><asp:TableRow><asp:TableCell>
    <dxrp:ASPxRoundPanel ID="SpliterPanelNew" runat="server" HeaderText="<%$ Dict: Inventory.Split %>">
        <PanelCollection><dxp:PanelContent ID="PanelContent1" runat="server">
            <asp:Table ID="SpliterTable" runat="server"><asp:TableRow><asp:TableCell>
                <asp:Table ID="Table1" runat="server"><asp:TableRow>
                    <asp:TableCell><dxe:ASPxLabel ID="SpliterLabel" runat="server" Text="<%$ Dict: Inventory.SplitQuantity %>" /></asp:TableCell>
                    <asp:TableCell><dxe:ASPxTextBox ID="SpliterTextBox" runat="server" /></asp:TableCell>
                </asp:TableRow></asp:Table>
                <asp:Table ID="Table3" runat="server"><asp:TableRow>
                    <asp:TableCell><dxe:ASPxButton ID="SpliterUpdateButton" runat="server" Text="<%$ Dict: Inventory.Split %>" OnClick="SpliterUpdateButton_Click" /></asp:TableCell>
                    <asp:TableCell><dxe:ASPxButton ID="SpliterCancelButton" runat="server" Text="<%$ Dict: Inventory.Cancel %>" OnClick="SpliterCancelButton_Click" /></asp:TableCell>
                </asp:TableRow></asp:Table>
            </asp:TableCell></asp:TableRow></asp:Table>
        </dxp:PanelContent></PanelCollection>
    </dxrp:ASPxRoundPanel>
    <dxe:ASPxLabel ID="ErrorMessageLabel" runat="server" ForeColor="Red" />
</asp:TableCell></asp:TableRow></asp:Table>
<asp:Panel ID="DisqualifyPanel" runat="server" Visible="false" CssClass="SC_Panel">
    <asp:HiddenField ID="DisqualifyWOId" runat="server" />
    <asp:HiddenField ID="QuantityHF" runat="server" />
    <asp:Label ID="CFOrderDetailsLabel" runat="server" Text="<%$ Dict: Inventory.Disqualify %>" /><br />
    <asp:Label ID="QtyLabel" runat="server" />
    <asp:TextBox ID="DisqualifyQtyTextBox" runat="server" /><br />
    <asp:Label ID="ReasonsTitleLabel" runat="server" Text="<%$ Dict: Inventory.DisqualifyReasons %>" /><br />
    <asp:Repeater ID="DeleteReasonsRepeater" runat="server" DataSourceID="DeleteReasonsDataSource">
        <ItemTemplate>
            <asp:CheckBox ID="ReasonCheckBox" runat="server" Text='<%# Eval("ReasonName") %>' />
            <asp:HiddenField ID="ReasonIdHiddenField" runat="server" Value='<%# Eval("ReasonId") %>' /><br />
        </ItemTemplate>
    </asp:Repeater>
    <asp:Button ID="DisqualifyButton" runat="server" Text="<%$ Dict: Inventory.Disqualify %>" OnClick="DisqualifyWorkOrder" />
    <asp:Button ID="DisqualifyCancelButton" runat="server" Text="<%$ Dict: Inventory.Cancel %>" OnClick="CancelDisqualify" />
    <asp:Button ID="DisqualifyCloseButton" runat="server" Text="<%$ Dict: Inventory.Close %>" OnClick="CancelDisqualify" />
    <asp:Label ID="DisqualifyMessageLabel" runat="server" ForeColor="Red" />
    <asp:Label ID="PostDisqualifyMessage" runat="server" Visible="false" Text="<%$ Dict: Inventory.Disqualified %>" />
</asp:Panel>
<dxlp:ASPxLoadingPanel ID="LoadingPanel" runat="server" />
<dxwgv:ASPxGridView ID="InventoryGrid" runat="server" DataSourceID="InventoryDataSourceServer" KeyFieldName="WorkOrderId" Width="100%"
    OnStartRowEditing="InventoryGrid_StartRowEditing" OnCancelRowEditing="InventoryGrid_CancelRowEditing"
    OnRowUpdated="InventoryGrid_RowUpdated" OnRowInserted="InventoryGrid_RowInserted" OnRowInserting="InventoryGrid_RowInserting"
    OnRowUpdating="InventoryGrid_RowUpdating" OnCustomButtonCallback="InventoryGrid_CustomButtonCallback"
    OnCustomUnboundColumnData="InventoryGrid_CustomUnboundColumnData" OnHtmlRowPrepared="InventoryGrid_HtmlRowPrepared"
    OnPageIndexChanged="PageIndexChange">
    <SettingsDetail ShowDetailRow="true" />
    <Columns>
        <dxwgv:GridViewCommandColumn VisibleIndex="0" Caption=" ">
            <EditButton Visible="true" Text="<%$ Dict: Inventory.Edit %>" />
            <CustomButtons>
                <dxwgv:GridViewCommandColumnCustomButton ID="NewCustomButton" Text="<%$ Dict: Inventory.New %>" />
                <dxwgv:GridViewCommandColumnCustomButton ID="SpliterButton" Text="<%$ Dict: Inventory.Split %>" />
                <dxwgv:GridViewCommandColumnCustomButton ID="DisqualificationButton" Text="<%$ Dict: Inventory.Disqualify %>" />
            </CustomButtons>
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="WorkOrderId" Caption=" " VisibleIndex="1">
            <DataItemTemplate><input type="checkbox" name="WorkOrderSelect" value="<%# Eval("WorkOrderId") %>" /></DataItemTemplate>
        </dxwgv:GridViewDataColumn>
        <dxwgv:GridViewDataTextColumn FieldName="ContractorOrganizationName" Caption="<%$ Dict: Inventory.Contractor %>" VisibleIndex="2" />
        <dxwgv:GridViewDataTextColumn FieldName="CustomerOrganizationName" Caption="<%$ Dict: Inventory.Customer %>" VisibleIndex="3" />
        <dxwgv:GridViewDataTextColumn FieldName="CustomerWorkOrderNumber" Caption="<%$ Dict: ClienteditWoForm.clientWoNum %>" VisibleIndex="4" />
        <dxwgv:GridViewDataTextColumn FieldName="ContractorWorkOrderNumber" Caption="<%$ Dict: ContractoreditWoForm.contractorWoNum %>" VisibleIndex="5" />
        <dxwgv:GridViewDataTextColumn FieldName="ContractorLotNumber" Caption="<%$ Dict: ContractoreditWoForm.ContractorLotNumber %>" VisibleIndex="6" />
        <dxwgv:GridViewDataTextColumn FieldName="CustomerCatalougeCode" Caption="<%$ Dict: ContractoreditWoForm.CustomerCatalougeCode %>" VisibleIndex="7" />
        <dxwgv:GridViewDataTextColumn FieldName="ContractorCatalogueCode" Caption="<%$ Dict: ContractoreditWoForm.ContractorCatalogueCode %>" VisibleIndex="8" />
        <dxwgv:GridViewDataTextColumn FieldName="ProductDescription" Caption="<%$ Dict: ContractoreditWoForm.ProductDescription %>" VisibleIndex="9" />
        <dxwgv:GridViewDataTextColumn FieldName="Quantity" Caption="<%$ Dict: ContractoreditWoForm.Quantity %>" VisibleIndex="10" />
        <dxwgv:GridViewDataTextColumn FieldName="OpenQuantity" UnboundType="Decimal" Caption="<%$ Dict: Inventory.OpenQuantity %>" VisibleIndex="11" />
        <dxwgv:GridViewDataDateColumn FieldName="SendDate" Caption="<%$ Dict: ContractoreditWoForm.SendDate %>" VisibleIndex="12" />
        <dxwgv:GridViewDataDateColumn FieldName="RequestedDelivaryDate" Caption="<%$ Dict: ContractoreditWoForm.RequestedDelivaryDate %>" VisibleIndex="13" />
        <dxwgv:GridViewDataDateColumn FieldName="PlannedDelivaryDate" Caption="<%$ Dict: ContractoreditWoForm.PlannedDelivaryDate %>" VisibleIndex="14" />
        <dxwgv:GridViewDataDateColumn FieldName="ActualDelivaryDate" Caption="<%$ Dict: ContractoreditWoForm.ActualDelivaryDate %>" VisibleIndex="15" />
        <dxwgv:GridViewDataTextColumn FieldName="RequestedBalance" UnboundType="Decimal" Caption="<%$ Dict: Inventory.RequestedBalance %>" VisibleIndex="16" />
        <dxwgv:GridViewDataTextColumn FieldName="PlannedBalance" UnboundType="Decimal" Caption="<%$ Dict: Inventory.PlannedBalance %>" VisibleIndex="17" />
        <dxwgv:GridViewDataTextColumn FieldName="CustomerPriority" Caption="<%$ Dict: ContractoreditWoForm.CustomerPriority %>" VisibleIndex="18" />
        <dxwgv:GridViewDataTextColumn FieldName="OrderNumber" Caption="<%$ Dict: ContractoreditWoForm.OrderNumber %>" VisibleIndex="19" />
        <dxwgv:GridViewDataTextColumn FieldName="CustomerOrderNumber" Caption="<%$ Dict: ContractoreditWoForm.CustomerOrderNumber %>" VisibleIndex="20" />
        <dxwgv:GridViewDataTextColumn FieldName="TextFieldA" Caption="<%$ Dict: ContractoreditWoForm.TextFieldA %>" VisibleIndex="21" />
        <dxwgv:GridViewDataTextColumn FieldName="TextFieldB" Caption="<%$ Dict: ContractoreditWoForm.TextFieldB %>" VisibleIndex="22" />
        <dxwgv:GridViewDataTextColumn FieldName="TextFieldC" Caption="<%$ Dict: ContractoreditWoForm.TextFieldC %>" VisibleIndex="23" />
        <dxwgv:GridViewDataDateColumn FieldName="DateFieldA" Caption="<%$ Dict: ContractoreditWoForm.DateFieldA %>" VisibleIndex="24" />
        <dxwgv:GridViewDataDateColumn FieldName="DateFieldB" Caption="<%$ Dict: ContractoreditWoForm.DateFieldB %>" VisibleIndex="25" />
        <dxwgv:GridViewDataTextColumn FieldName="Remarks" Caption="<%$ Dict: ContractoreditWoForm.Remarks %>" VisibleIndex="26" />
        <dxwgv:GridViewDataTextColumn FieldName="debate" Caption="<%$ Dict: Inventory.Debate %>" VisibleIndex="27" />
    </Columns>
    <Templates>
        <DetailRow>
            <dxwgv:ASPxGridView ID="DistributionGridView" runat="server" DataSourceID="DistributionDataSource" KeyFieldName="WorkOrderId"
                OnBeforePerformDataSelect="DistributionGridView_BeforePerformDataSelect">
                <Columns>
                    <dxwgv:GridViewDataTextColumn FieldName="Quantity" Caption="<%$ Dict: Inventory.SentQuantity %>" />
                    <dxwgv:GridViewDataDateColumn FieldName="ActualDelivaryDate" Caption="<%$ Dict: ContractoreditWoForm.ActualDelivaryDate %>" />
                    <dxwgv:GridViewDataDateColumn FieldName="PlannedDelivaryDate" Caption="<%$ Dict: ContractoreditWoForm.PlannedDelivaryDate %>" />
                    <dxwgv:GridViewDataDateColumn FieldName="UpdateDate" Caption="<%$ Dict: Inventory.UpdateDate %>" />
                </Columns>
            </dxwgv:ASPxGridView>
        </DetailRow>
    </Templates>
</dxwgv:ASPxGridView>

<dxwgvx:ASPxGridViewExporter ID="gridExport" runat="server" GridViewID="InventoryGrid" FileName="Inventory" />
</asp:Content>
