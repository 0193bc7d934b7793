<%@ Page Title="LANVOVEX" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.addWoFile" %>
<asp:Content ID="Content0" ContentPlaceHolderID="titleHolder" runat="server"><asp:Literal ID="Literal21" runat="server" Text="<%$ Dict: clientAddWoFile.Title %>" /></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><%= LANVOVEX.Dictionary.Translate("clientAddWoFile.Title") %></h2>
    <asp:Label ID="errMsgLbl" runat="server" ForeColor="Red" /> <asp:Label ID="successMsgLbl" runat="server" />
    <asp:HiddenField ID="templateIdHidden" runat="server" />
    <asp:HiddenField ID="hasHeadersHidden" runat="server" />
    <asp:HiddenField ID="itemToAddHidden" runat="server" />
    <asp:HiddenField ID="itemToAddNameHidden" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <lq:LinqDataSource ID="fieldNamesDs" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="Lookup_CsvFields" />
    <lq:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="TableCsvTemplates" />
    <asp:Wizard ID="myWizard" runat="server" DisplaySideBar="false"
        StartNextButtonText="<%$ Dict: clientAddWoFile.Next %>" StepNextButtonText="<%$ Dict: clientAddWoFile.Import %>"
        StepPreviousButtonText="<%$ Dict: clientAddWoFile.Previous %>" FinishPreviousButtonText="<%$ Dict: clientAddWoFile.Previous %>"
        FinishCompleteButtonText="<%$ Dict: clientAddWoFile.Finish %>">
        <WizardSteps>
            <asp:WizardStep ID="chooseFileStep" runat="server" StepType="Start">
                <p><asp:Label ID="Label4" runat="server" Text="<%$ Dict: clientAddWoFile.Template %>" />
                   <asp:DropDownList ID="DropDownList1" runat="server" DataTextField="templateName" DataValueField="idx" AppendDataBoundItems="true" />
                   <asp:Button ID="delTemplateBtn" runat="server" CausesValidation="false" Text="<%$ Dict: clientAddWoFile.DeleteTemplate %>" /></p>
                <p><asp:FileUpload ID="FileUpload1" runat="server" />
                   <asp:RequiredFieldValidator ID="FileRequired" runat="server" ControlToValidate="FileUpload1" Display="Dynamic" ErrorMessage="<%$ Dict: clientAddWoFile.FileRequired %>" /></p>
                <p><label><input type="checkbox" id="hasHeadersBox" /> <%= LANVOVEX.Dictionary.Translate("clientAddWoFile.HasHeaders") %></label></p>
            </asp:WizardStep>
            <asp:WizardStep ID="fileUploadStep" runat="server" OnActivate="fileUploadStep_Activate">
                <p><asp:Label ID="Label5" runat="server" Text="<%$ Dict: clientAddWoFile.Template %>" /> <asp:Label ID="templateName" runat="server" Font-Bold="true" /></p>
                <asp:GridView ID="userCsvReceived" runat="server" AutoGenerateColumns="true" ShowHeader="false" />
                <asp:GridView ID="userCsvNoHeaders" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="CsvTemplate_FieldOrder" HeaderText="#" />
                        <asp:TemplateField HeaderText="Field"><ItemTemplate><%# Eval("Lookup_CsvField.CsvField_Name") %></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="IsKey" HeaderText="Key" />
                    </Columns>
                </asp:GridView>
                <asp:Label ID="Label3" runat="server" Text="<%$ Dict: clientAddWoFile.MapColumns %>" Font-Bold="true" />
                <asp:Panel ID="NewTemplatePanel" runat="server">
                    <p><%= LANVOVEX.Dictionary.Translate("clientAddWoFile.FileColumn") %> <asp:DropDownList ID="fieldIdxDdl" runat="server" />
                       <%= LANVOVEX.Dictionary.Translate("clientAddWoFile.Field") %> <asp:DropDownList ID="newFieldDdl" runat="server" DataSourceID="fieldNamesDs" DataTextField="CsvField_Name" DataValueField="Idx" />
                       <asp:CheckBox ID="IsKeyCheckBox" runat="server" Text="<%$ Dict: clientAddWoFile.IsKey %>" />
                       <asp:Button ID="Button1" runat="server" CausesValidation="false" OnClick="addFieldBtnClicked" Text="<%$ Dict: clientAddWoFile.AddField %>" />
                       <asp:Button ID="clearFieldsBtn" runat="server" CausesValidation="false" Text="<%$ Dict: clientAddWoFile.ClearFields %>" /></p>
                    <asp:GridView ID="fieldsToAddGrid" runat="server" AutoGenerateColumns="false">
                        <Columns>
                            <asp:BoundField DataField="CsvTemplate_FieldOrder" HeaderText="#" />
                            <asp:BoundField DataField="FileColumnName" HeaderText="<%$ Dict: clientAddWoFile.FileColumn %>" />
                            <asp:TemplateField HeaderText="<%$ Dict: clientAddWoFile.Field %>"><ItemTemplate><%# Eval("Lookup_CsvField.CsvField_Name") %></ItemTemplate></asp:TemplateField>
                            <asp:BoundField DataField="IsKey" HeaderText="<%$ Dict: clientAddWoFile.IsKey %>" />
                            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="img" runat="server" CausesValidation="false" AlternateText="X" OnClick="img_Click" CommandArgument='<%# Eval("CsvTemplate_FieldId") %>' /></ItemTemplate></asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <p><asp:Button ID="saveTemplateBtn" runat="server" CausesValidation="false" Text="<%$ Dict: clientAddWoFile.SaveTemplate %>" />
                       <asp:Label ID="ErrLbl" runat="server" ForeColor="Red" /></p>
                    <asp:Panel ID="templateSavePanel" runat="server">
                        <%= LANVOVEX.Dictionary.Translate("clientAddWoFile.TemplateName") %> <asp:TextBox ID="templateNameTxt" runat="server" />
                        <asp:Button ID="addTemplateBtn" runat="server" CausesValidation="false" OnClick="AddTemplateClicked" Text="<%$ Dict: clientAddWoFile.Save %>" />
                    </asp:Panel>
                </asp:Panel>
            </asp:WizardStep>
            <asp:WizardStep ID="finishStep" runat="server" StepType="Finish" OnActivate="FinishStateActive">
                <asp:TextBox ID="logBox" runat="server" TextMode="MultiLine" Rows="10" Columns="90" ReadOnly="true" />
            </asp:WizardStep>
        </WizardSteps>
    </asp:Wizard>
    <script type="text/javascript">
        (function () {
            function el(id) { return document.getElementById(id); }
            var tpl = el('<%= DropDownList1.ClientID %>'), tplId = el('<%= templateIdHidden.ClientID %>');
            if (tpl) {
                tpl.value = tplId.value;
                if (tpl.selectedIndex < 0) tpl.selectedIndex = tpl.options.length - 1;
                tplId.value = tpl.value;
                tpl.onchange = function () { tplId.value = tpl.value; };
            }
            var hdr = el('hasHeadersBox'), hdrId = el('<%= hasHeadersHidden.ClientID %>');
            if (hdr) {
                hdr.checked = hdrId.value != '';
                hdr.onclick = function () { hdrId.value = hdr.checked ? 'true' : ''; };
            }
            var col = el('<%= fieldIdxDdl.ClientID %>');
            if (col && col.selectedIndex >= 0) {
                var sync = function () { el('<%= itemToAddHidden.ClientID %>').value = col.value; el('<%= itemToAddNameHidden.ClientID %>').value = col.options[col.selectedIndex].text; };
                col.onchange = sync; sync();
            }
        })();
    </script>
</asp:Content>
