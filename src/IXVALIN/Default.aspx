<%@ Page Title="LANVOVEX" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.gridBasePage" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
    function copySplit(b) {
        var t = b.parentNode.getElementsByTagName('input');
        for (var i = 0; i < t.length; i++) if (t[i].type == 'text') document.getElementById('<%= splitHidden.ClientID %>').value = t[i].value;
        return true;
    }
    function editDist(id, qty, planned, actual) {
        document.getElementById('<%= hiddenDistToEdit.ClientID %>').value = id;
        document.getElementById('<%= sentQuantToEditTxt.ClientID %>').value = qty;
        document.getElementById('<%= distPlannedDateTxt.ClientID %>').value = planned;
        document.getElementById('<%= distActualDateTxt.ClientID %>').value = actual;
        document.getElementById('editDistPanel').style.display = 'block';
        return false;
    }
</script>
<asp:HiddenField ID="splitHidden" runat="server" />
<h2><asp:Literal ID="orgNameLit" runat="server" Text="<%$ Dict: Grid.Title %>" /></h2>
<div class="SC_Filter">
    <asp:DropDownList ID="ddlColumnList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="columnListDdl_SelectedIndexChanged">
        <asp:ListItem Text="<%$ Dict: Grid.AddFilter %>" Value="" />
    </asp:DropDownList>
    <asp:PlaceHolder ID="advancedSortPanel" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="<%$ Dict: Grid.Filter %>" OnClick="FilterClick" />
    <asp:Button ID="Button2" runat="server" Text="<%$ Dict: Grid.ClearFilter %>" OnClick="ClearClick" />
    <asp:Button ID="cancelSort" runat="server" Text="<%$ Dict: Grid.CancelSort %>" OnClick="cancelSort_Click" Visible="false" />
</div>
<p>
    <asp:Literal ID="Literal1" runat="server" Text="<%$ Dict: Grid.BalanceBy %>" />
    <asp:DropDownList ID="ddlCalcField" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCalcField_SelectedIndexChanged">
        <asp:ListItem Text="<%$ Dict: Grid.RequestedDate %>" Value="RequestedDate" />
        <asp:ListItem Text="<%$ Dict: Grid.PlannedDate %>" Value="PlannedDate" />
    </asp:DropDownList>
    <asp:HyperLink ID="HyperLinkAddNew" runat="server" Text="<%$ Dict: Grid.AddWorkOrder %>" />
</p>
<asp:Label ID="ErrLbl" runat="server" CssClass="red" />
<div id="editDistPanel" style="display:none">
    <asp:HiddenField ID="hiddenDistToEdit" runat="server" />
    <asp:Label ID="Label3" runat="server" Text="<%$ Dict: Grid.SentQuantity %>" /> <asp:TextBox ID="sentQuantToEditTxt" runat="server" />
    <asp:Label ID="Label2" runat="server" Text="<%$ Dict: Grid.PlannedDelivaryDate %>" /> <asp:TextBox ID="distPlannedDateTxt" runat="server" />
    <uc:CyberioCalendar ID="CyberioCalendar2" runat="server" TargetControlID="distPlannedDateTxt" />
    <asp:Label ID="Label4" runat="server" Text="<%$ Dict: Grid.ActualDelivaryDate %>" /> <asp:TextBox ID="distActualDateTxt" runat="server" />
    <uc:CyberioCalendar ID="CyberioCalendar1" runat="server" TargetControlID="distActualDateTxt" />
    <asp:Button ID="editDistBtn" runat="server" Text="<%$ Dict: Grid.SaveDist %>" />
</div>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="WorkOrderId" AllowSorting="true" CssClass="SC_Grid"
    OnSorting="GridView1_Sorting" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand"
    OnPageIndexChanged="GridView1_PageIndexChanged" OnPageIndexChanging="GridView1_PageIndexChanging">
    <Columns>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:ImageButton ID="delWoBtn" runat="server" AlternateText="<%$ Dict: Grid.Cancel %>" CommandArgument='<%# Eval("WorkOrderId") %>' OnClick="delWoBtn_Click" OnClientClick="return confirm('Cancel this work order?');" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:MultiView ID="splitMultiView" runat="server" ActiveViewIndex="0">
                    <asp:View ID="splitOffView" runat="server"><asp:ImageButton ID="splitBtn" runat="server" AlternateText="<%$ Dict: Grid.Split %>" CommandArgument='<%# Eval("WorkOrderId") %>' OnClick="SplitImageButtonClicked" /></asp:View>
                    <asp:View ID="splitOnView" runat="server">
                        <asp:Label ID="splitLbl" runat="server" Text="<%$ Dict: Grid.SplitAmount %>" />
                        <asp:TextBox ID="splitAmountTxt" runat="server" Width="50" />
                        <asp:Button ID="splitSubmit" runat="server" Text="<%$ Dict: Grid.Split %>" OnClientClick="return copySplit(this);" OnClick="splitSubmit_Click" />
                        <asp:Button ID="splitCancel" runat="server" Text="X" OnClick="CancelSplitClicked" />
                    </asp:View>
                </asp:MultiView>
            </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <HeaderTemplate><asp:LinkButton ID="customerSort" runat="server" CommandName="Sort" CommandArgument="TableOrganization.OrganizationName" Text="<%$ Dict: Grid.Customer %>" /></HeaderTemplate>
            <ItemTemplate><%# Eval("TableOrganization.OrganizationName") %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <HeaderTemplate><asp:LinkButton ID="contractorSort" runat="server" CommandName="Sort" CommandArgument="TableOrganization1.OrganizationName" Text="<%$ Dict: Grid.Contractor %>" /></HeaderTemplate>
            <ItemTemplate><%# Eval("TableOrganization1.OrganizationName") %></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="CustomerWorkOrderNumber" SortExpression="CustomerWorkOrderNumber" HeaderText="<%$ Dict: Grid.CustomerWorkOrderNumber %>" />
        <asp:BoundField DataField="SendDate" SortExpression="SendDate" HeaderText="<%$ Dict: Grid.SendDate %>" DataFormatString="{0:dd/MM/yyyy}" />
        <asp:TemplateField HeaderText="<%$ Dict: Grid.Distributions %>">
            <ItemTemplate>
                <asp:Repeater ID="distRepeater" runat="server">
                    <ItemTemplate><div><%# Eval("Quantity", "{0:0.##}") %> | <%# Eval("PlannedDelivaryDate", "{0:dd/MM/yyyy}") %> | <%# Eval("ActualDelivaryDate", "{0:dd/MM/yyyy}") %>
                        <%# Eval("originalWoForDist") == null ? "" : string.Format("<a href=\"#\" onclick=\"return editDist('{0}','{1:0.##}','{2:dd/MM/yyyy}','{3:dd/MM/yyyy}');\">edit</a>", Eval("WorkOrderId"), Eval("Quantity"), Eval("PlannedDelivaryDate"), Eval("ActualDelivaryDate")) %></div></ItemTemplate>
                </asp:Repeater>
            </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="RequestedDelivaryDate" SortExpression="RequestedDelivaryDate" HeaderText="<%$ Dict: Grid.RequestedDelivaryDate %>" DataFormatString="{0:dd/MM/yyyy}" />
        <asp:BoundField DataField="PlannedDelivaryDate" SortExpression="PlannedDelivaryDate" HeaderText="<%$ Dict: Grid.PlannedDelivaryDate %>" DataFormatString="{0:dd/MM/yyyy}" />
        <asp:BoundField DataField="Quantity" SortExpression="Quantity" HeaderText="<%$ Dict: Grid.Quantity %>" DataFormatString="{0:0.##}" />
        <asp:BoundField DataField="ActualDelivaryDate" SortExpression="ActualDelivaryDate" HeaderText="<%$ Dict: Grid.ActualDelivaryDate %>" DataFormatString="{0:dd/MM/yyyy}" />
        <asp:BoundField DataField="CustomerPriority" SortExpression="CustomerPriority" HeaderText="<%$ Dict: Grid.CustomerPriority %>" />
        <asp:BoundField DataField="ContractorWorkOrderNumber" SortExpression="ContractorWorkOrderNumber" HeaderText="<%$ Dict: Grid.ContractorWorkOrderNumber %>" />
        <asp:BoundField DataField="CustomerCatalougeCode" SortExpression="CustomerCatalougeCode" HeaderText="<%$ Dict: Grid.CustomerCatalougeCode %>" />
        <asp:BoundField DataField="ProductDescription" SortExpression="ProductDescription" HeaderText="<%$ Dict: Grid.ProductDescription %>" />
        <asp:BoundField DataField="OrderNumber" SortExpression="OrderNumber" HeaderText="<%$ Dict: Grid.OrderNumber %>" />
        <asp:BoundField DataField="Project" SortExpression="Project" HeaderText="<%$ Dict: Grid.Project %>" />
        <asp:BoundField DataField="Remarks" SortExpression="Remarks" HeaderText="<%$ Dict: Grid.Remarks %>" />
        <asp:BoundField DataField="SplitId" SortExpression="SplitId" HeaderText="<%$ Dict: Grid.SplitId %>" />
        <asp:TemplateField HeaderText="<%$ Dict: Grid.Balance %>">
            <ItemTemplate><%# GetInventoryBalance((int)Eval("WorkOrderId")).ToString("0.##") %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate><asp:HyperLink ID="editWoLink" runat="server" Text="<%$ Dict: Grid.Edit %>" NavigateUrl='<%# (isClient ? "~/IXVALIN/Clients/ClienteditWoForm.aspx?Edit=" : "~/IXVALIN/Clients/ContractoreditWoForm.aspx?Edit=") + Eval("WorkOrderId") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate><asp:ImageButton ID="attachBtn" runat="server" AlternateText="<%$ Dict: Grid.Attachments %>" CommandArgument='<%# Eval("WorkOrderId") %>' OnClick="AttachClicked" /></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<lq:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="TableWorkOrders" OnDeleting="LinqDataSource1_Deleting" />
<asp:ObjectDataSource ID="dynamicWhereObjectSource" runat="server" TypeName="LANVOVEX.Bll.clsWorkOrder" SelectMethod="getDataFromWhere" SortParameterName="sortDirection">
    <SelectParameters>
        <asp:SessionParameter Name="where" SessionField="whereClause" Type="String" />
    </SelectParameters>
</asp:ObjectDataSource>
</asp:Content>
