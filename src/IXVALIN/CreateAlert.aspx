<%@ Page Title="Alert" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.CreateAlert" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
    function checkAll(id, on) {
        var boxes = document.getElementById(id).getElementsByTagName('input');
        for (var i = 0; i < boxes.length; i++) if (boxes[i].type == 'checkbox') boxes[i].checked = on;
        return false;
    }
</script>
<asp:HiddenField ID="ExistingAlertId" runat="server" Value="0" />
<asp:Panel ID="MessagePanel" runat="server" Visible="false" CssClass="SC_Message"><asp:Label ID="MessageLabel" runat="server" /></asp:Panel>
<h2><asp:Literal ID="NewalertTitle" runat="server" Text="New alert" /></h2>
<p><asp:Label ID="AlertNameTitleLabel" runat="server" Text="Alert name" /><br />
<asp:TextBox ID="AlertNameTextBox" runat="server" MaxLength="255" />
<asp:RequiredFieldValidator ID="AlertNameTextBoxRequiredFieldValidator" runat="server" ControlToValidate="AlertNameTextBox" Display="Dynamic" ErrorMessage="Give the alert a name" />
</p>
<fieldset><legend><asp:Literal ID="ActionTitleLiteral" runat="server" Text="Actions" /></legend>
<asp:CheckBox ID="EmailCheckBox" runat="server" Text="Mail" />
<asp:CheckBox ID="SMSCheckBox" runat="server" Text="SMS" />
<asp:CheckBox ID="MarkRowCheckBox" runat="server" Text="Mark the row" />
<asp:CheckBox ID="CriticalCheckBox" runat="server" Text="Critical" />
<ajaxToolkit:ToggleButtonExtender ID="EmailCheckBoxCBE" runat="server" TargetControlID="EmailCheckBox" />
<ajaxToolkit:ToggleButtonExtender ID="MarkRowCheckBoxCBE" runat="server" TargetControlID="MarkRowCheckBox" />
<ajaxToolkit:ToggleButtonExtender ID="SMSCheckBoxToggleButtonExtender1" runat="server" TargetControlID="SMSCheckBox" />
<ajaxToolkit:ToggleButtonExtender ID="CriticalCheckBoxToggleButtonExtender1" runat="server" TargetControlID="CriticalCheckBox" /></fieldset>
<fieldset><legend><asp:Label ID="CustomersTitleLabel" runat="server" Text="Customers" /></legend>
<asp:LinkButton ID="CheckAllCustomersLink" runat="server" Text="Check all" CausesValidation="false" OnClientClick="return checkAll('CustomersDiv', true);" />
<asp:LinkButton ID="UncheckAllCustomersLink" runat="server" Text="Uncheck all" CausesValidation="false" OnClientClick="return checkAll('CustomersDiv', false);" /><div id="CustomersDiv">
<asp:Repeater ID="CustomersCheckBoxesRepeater" runat="server" DataSourceID="CustomersDataSource">
    <ItemTemplate><span class="SC_Field"><asp:CheckBox ID="CustomerCheckBox" runat="server" Text='<%# Eval("OrganizationName") %>' Checked='<%# RelationCheck(Eval("RelationId")) %>' /><asp:HiddenField ID="OrgRelationIdHiddenField" runat="server" Value='<%# Eval("RelationId") %>' /></span></ItemTemplate>
</asp:Repeater></div></fieldset>
<fieldset><legend><asp:Label ID="ContractorsTitleLabel" runat="server" Text="Contractors" /></legend>
<asp:LinkButton ID="CheckAllContractorsLink" runat="server" Text="Check all" CausesValidation="false" OnClientClick="return checkAll('ContractorsDiv', true);" />
<asp:LinkButton ID="UncheckAllContractorsLink" runat="server" Text="Uncheck all" CausesValidation="false" OnClientClick="return checkAll('ContractorsDiv', false);" /><div id="ContractorsDiv">
<asp:Repeater ID="ContractorsCheckboxRepeater" runat="server" DataSourceID="ContractorsDataSource">
    <ItemTemplate><span class="SC_Field"><asp:CheckBox ID="ContractorsCheckBox" runat="server" Text='<%# Eval("OrganizationName") %>' Checked='<%# RelationCheck(Eval("RelationId")) %>' /><asp:HiddenField ID="OrgRelationIdHiddenField" runat="server" Value='<%# Eval("RelationId") %>' /></span></ItemTemplate>
</asp:Repeater></div></fieldset>
<fieldset><legend><asp:Label ID="AddFieldsLabel" runat="server" Text="Fields the mail shows" /></legend>
<span class="SC_Field"><asp:CheckBox ID="EmailCustomerWorkOrderNumberCheckBox" runat="server" Text="Customer work order number" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailCustomerWorkOrderNumberCheckBoxExtender" runat="server" TargetControlID="EmailCustomerWorkOrderNumberCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailContractorWorkOrderNumberCheckBox" runat="server" Text="Contractor work order number" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailContractorWorkOrderNumberCheckBoxToggleButtonExtender" runat="server" TargetControlID="EmailContractorWorkOrderNumberCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailContractorLotNumberCheckBox" runat="server" Text="Contractor lot number" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailContractorLotNumberCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailContractorLotNumberCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailSendDateCheckBox" runat="server" Text="Send date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailSendDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailSendDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailRequestedDelivaryDateCheckBox" runat="server" Text="Requested delivery date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailRequestedDelivaryDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailRequestedDelivaryDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailPlannedDelivaryDateCheckBox" runat="server" Text="Planned delivery date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailPlannedDelivaryDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailPlannedDelivaryDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailsplitIdCheckBox" runat="server" Text="Split id" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailsplitIdCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailsplitIdCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailCustomerPriorityCheckBox" runat="server" Text="Customer priority" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailCustomerPriorityCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailCustomerPriorityCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailQuantityCheckBox" runat="server" Text="Quantity" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailQuantityCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailQuantityCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailCustomerCatalougeCodeCheckBox" runat="server" Text="Customer catalogue code" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailCustomerCatalougeCodeCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailCustomerCatalougeCodeCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailProductDescriptionCheckBox" runat="server" Text="Product description" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailProductDescriptionCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailProductDescriptionCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailTextFieldACheckBox" runat="server" Text="Text field a" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailTextFieldACheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailTextFieldACheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailTextFieldBCheckBox" runat="server" Text="Text field b" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailTextFieldBCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailTextFieldBCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailActualDelivaryDateCheckBox" runat="server" Text="Actual delivery date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailActualDelivaryDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailActualDelivaryDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailRemarksCheckBox" runat="server" Text="Remarks" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailRemarksCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailRemarksCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailOrderNumberCheckBox" runat="server" Text="Order number" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailOrderNumberCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailOrderNumberCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailDateCreatedCheckBox" runat="server" Text="Date created" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailDateCreatedCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailDateCreatedCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailUpdateDateCheckBox" runat="server" Text="Update date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailUpdateDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailUpdateDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailUpdatedByCheckBox" runat="server" Text="Updated by" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailUpdatedByCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailUpdatedByCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailtotalSumCheckBox" runat="server" Text="Total sum" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailtotalSumCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailtotalSumCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailContractorCatalougeCodeCheckBox" runat="server" Text="Contractor catalogue code" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailContractorCatalougeCodeCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailContractorCatalougeCodeCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailDateFieldACheckBox" runat="server" Text="Date field a" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailDateFieldACheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailDateFieldACheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailDateFieldBCheckBox" runat="server" Text="Date field b" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailDateFieldBCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailDateFieldBCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailTextFieldCCheckBox" runat="server" Text="Text field c" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailTextFieldCCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailTextFieldCCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailOriginalWoFordistCheckBox" runat="server" Text="Original wo for dist" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailOriginalWoFordistCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailOriginalWoFordistCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailOriginalQuantityCheckBox" runat="server" Text="Original quantity" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailOriginalQuantityCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailOriginalQuantityCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailOriginalPlannedDeliveryDateCheckBox" runat="server" Text="Original planned delivery date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailOriginalPlannedDeliveryDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailOriginalPlannedDeliveryDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailOriginalRequestedDeliveryDateCheckBox" runat="server" Text="Original requested delivery date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailOriginalRequestedDeliveryDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailOriginalRequestedDeliveryDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EmailCustomerOrderNumberCheckBox" runat="server" Text="Customer order number" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EmailCustomerOrderNumberCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EmailCustomerOrderNumberCheckBox" /></fieldset>
<fieldset><legend>Events</legend><asp:CheckBox ID="TimeoutExpirationCheckBox" runat="server" Text="A date passed" />
<asp:CheckBox ID="NewEntryCheckBox" runat="server" Text="New row" />
<asp:CheckBox ID="EditedCheckBox" runat="server" Text="Changed row" />
<ajaxToolkit:ToggleButtonExtender ID="TimeoutExpirationCheckBoxToggleButtonExtender1" runat="server" TargetControlID="TimeoutExpirationCheckBox" />
<ajaxToolkit:ToggleButtonExtender ID="NewEntryCheckBoxToggleButtonExtender1" runat="server" TargetControlID="NewEntryCheckBox" />
<ajaxToolkit:ToggleButtonExtender ID="EditedCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EditedCheckBox" />
<asp:DropDownList ID="DateSinceDDL" runat="server"><asp:ListItem Value="RequestedDelivaryDate">Requested delivery date</asp:ListItem><asp:ListItem Value="PlannedDelivaryDate">Planned delivery date</asp:ListItem></asp:DropDownList>
<asp:Label ID="DaysSinceTitleLabel" runat="server" Text="passed by" />
<asp:TextBox ID="NumDaysTextBox" runat="server" Columns="3" />
<asp:Label ID="DaysSiceTitleLabel2" runat="server" Text="days" />
<asp:DropDownList ID="NullDateDDL" runat="server"><asp:ListItem Value="0">No</asp:ListItem><asp:ListItem Value="1">Yes</asp:ListItem></asp:DropDownList>
<asp:Label ID="DaysSiceTitleLabel3" runat="server" Text="or when empty" /><br />
<asp:CheckBox ID="EveryChangeCheckBox" runat="server" Text="Any change" onclick="if (event.target.type == 'checkbox') checkAll('EventFieldsDiv', event.target.checked);" />
<asp:CheckBox ID="SpecificChangeCheckBox" runat="server" Text="Changes of these fields" />
<asp:LinkButton ID="ClearAllButton" runat="server" Text="Clear all" CausesValidation="false" OnClientClick="return checkAll('EventFieldsDiv', false);" />
<asp:LinkButton ID="CheckAllButton" runat="server" Text="Check all" CausesValidation="false" OnClientClick="return checkAll('EventFieldsDiv', true);" />
<ajaxToolkit:ToggleButtonExtender ID="EveryChangeButtonExtender" runat="server" TargetControlID="EveryChangeCheckBox" />
<ajaxToolkit:ToggleButtonExtender ID="SpecificChangeRadioButtonToggleButtonExtender1" runat="server" TargetControlID="SpecificChangeCheckBox" /><br />
<div id="EventFieldsDiv"><span class="SC_Field"><asp:CheckBox ID="EventSplitIdCheckBox" runat="server" Text="Split id" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventSplitIdCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventSplitIdCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventCustomerWorkOrderNumberCheckBox" runat="server" Text="Customer work order number" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventCustomerWorkOrderNumberCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventCustomerWorkOrderNumberCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventContractorWorkOrderNumberCheckBox" runat="server" Text="Contractor work order number" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventContractorWorkOrderNumberCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventContractorWorkOrderNumberCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventContractorLotNumberCheckBox" runat="server" Text="Contractor lot number" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventContractorLotNumberCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventContractorLotNumberCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventSendDateCheckBox" runat="server" Text="Send date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventSendDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventSendDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventRequestedDelivaryDateCheckBox" runat="server" Text="Requested delivery date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventRequestedDelivaryDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventRequestedDelivaryDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventPlannedDelivaryDateCheckBox" runat="server" Text="Planned delivery date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventPlannedDelivaryDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventPlannedDelivaryDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventActualDelivaryDateCheckBox" runat="server" Text="Actual delivery date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventActualDelivaryDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventActualDelivaryDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventCustomerPriorityCheckBox" runat="server" Text="Customer priority" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventCustomerPriorityCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventCustomerPriorityCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventQuantityCheckBox" runat="server" Text="Quantity" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventQuantityCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventQuantityCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventCustomerCatalougeCodeCheckBox" runat="server" Text="Customer catalogue code" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventCustomerCatalougeCodeCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventCustomerCatalougeCodeCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventProductDescriptionCheckBox" runat="server" Text="Product description" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventProductDescriptionCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventProductDescriptionCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventTextFieldACheckBox" runat="server" Text="Text field a" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventTextFieldACheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventTextFieldACheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventTextFieldBCheckBox" runat="server" Text="Text field b" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventTextFieldBCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventTextFieldBCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventRemarksCheckBox" runat="server" Text="Remarks" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventRemarksCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventRemarksCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventOrderNumberCheckBox" runat="server" Text="Order number" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventOrderNumberCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventOrderNumberCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventUpdateDateCheckBox" runat="server" Text="Update date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventUpdateDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventUpdateDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventDateCreatedCheckBox" runat="server" Text="Date created" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventDateCreatedCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventDateCreatedCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventUpdateByCheckBox" runat="server" Text="Update by" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventUpdateByCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventUpdateByCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventTotalSumCheckBox" runat="server" Text="Total sum" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventTotalSumCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventTotalSumCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventContractorCatalogueCodeCheckBox" runat="server" Text="Contractor catalogue code" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventContractorCatalogueCodeCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventContractorCatalogueCodeCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventDateFieldACheckBox" runat="server" Text="Date field a" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventDateFieldACheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventDateFieldACheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventDateFieldBCheckBox" runat="server" Text="Date field b" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventDateFieldBCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventDateFieldBCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventTextFieldCCheckBox" runat="server" Text="Text field c" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventTextFieldCCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventTextFieldCCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventoriginalWoForDistCheckBox" runat="server" Text="Original wo for dist" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventoriginalWoForDistCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventoriginalWoForDistCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventoriginalQuantityCheckBox" runat="server" Text="Original quantity" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventoriginalQuantityCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventoriginalQuantityCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventOriginalPlannedDeliveryDateCheckBox" runat="server" Text="Original planned delivery date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventOriginalPlannedDeliveryDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventOriginalPlannedDeliveryDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventOriginalRequestedDeliveryDateCheckBox" runat="server" Text="Original requested delivery date" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventOriginalRequestedDeliveryDateCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventOriginalRequestedDeliveryDateCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventCustomerOrderNumberCheckBox" runat="server" Text="Customer order number" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventCustomerOrderNumberCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventCustomerOrderNumberCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventCurrentLifeCycleStageCheckBox" runat="server" Text="Current life cycle stage" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventCurrentLifeCycleStageCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventCurrentLifeCycleStageCheckBox" />
<span class="SC_Field"><asp:CheckBox ID="EventPreviousLifeCycleStageCheckBox" runat="server" Text="Previous life cycle stage" /></span>
<ajaxToolkit:ToggleButtonExtender ID="EventPreviousLifeCycleStageCheckBoxToggleButtonExtender1" runat="server" TargetControlID="EventPreviousLifeCycleStageCheckBox" /></div></fieldset>
<p><asp:Button ID="SubmitButton" runat="server" Text="Save" OnClick="SubmitButton_Click" />
<asp:Button ID="CancelButton" runat="server" Text="Cancel" CausesValidation="false" OnClientClick="location.href = '/IXVALIN/Alerts.aspx'; return false;" /></p>
<asp:SqlDataSource ID="CustomersDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
    SelectCommand="SELECT r.RelationId, o.OrganizationName FROM TableOrganizationRelations r JOIN TableOrganizations o ON o.OrganizationId = r.CustomerId WHERE r.ContractorId = @OrganizationId ORDER BY o.OrganizationName">
    <SelectParameters><asp:SessionParameter Name="OrganizationId" SessionField="OrganizationId" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="ContractorsDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
    SelectCommand="SELECT r.RelationId, o.OrganizationName FROM TableOrganizationRelations r JOIN TableOrganizations o ON o.OrganizationId = r.ContractorId WHERE r.CustomerId = @OrganizationId ORDER BY o.OrganizationName">
    <SelectParameters><asp:SessionParameter Name="OrganizationId" SessionField="OrganizationId" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
</asp:Content>
