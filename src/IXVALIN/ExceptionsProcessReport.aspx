<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.ExceptionsProcessReport" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>Exceptions in the process</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<h2>Exceptions in the process</h2>
<asp:UpdatePanel ID="Report1UpdatePanel" runat="server"><ContentTemplate>
    <h3><asp:Label ID="Report1TitleLabel" runat="server" Text="Before 0 order: planned, not sent" /></h3>
    <asp:Label ID="DaysWait1Label" runat="server" Text="Work days waiting more than:" /> <asp:DropDownList ID="Report1paramDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UpdateReport1"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" Selected="True" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="20" Text="20" /></asp:DropDownList> <asp:DropDownList ID="Report1YNDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UpdateReport1"><asp:ListItem Value="0" Text="Include 'NO' items" Selected="True" /><asp:ListItem Value="1" Text="Without 'NO' items" /></asp:DropDownList>
    <asp:ImageButton ID="ExportToExcel1" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" />
    <asp:UpdateProgress ID="Report1UpdateProgress" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
        <asp:GridView ID="Report1GridView" runat="server" AutoGenerateColumns="false" DataSourceID="Report1DataSource" EmptyDataText="No work orders">
        <Columns>
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="TextFieldA" HeaderText="Item" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
            <asp:BoundField DataField="OrderNumber" HeaderText="Order number" />
            <asp:BoundField DataField="TextFieldB" HeaderText="Text B" />
            <asp:BoundField DataField="TextFieldC" HeaderText="Text C" />
            <asp:TemplateField HeaderText="Sent"><ItemTemplate><%# FormatDate(Eval("SendDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Planned delivery"><ItemTemplate><%# FormatDate(Eval("PlannedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Date A"><ItemTemplate><%# FormatDate(Eval("DateFieldA")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Customer approval"><ItemTemplate><%# FormatDate(Eval("DateFieldB")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Actual delivery"><ItemTemplate><%# FormatDate(Eval("ActualDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Waiting"><ItemTemplate><%# CalculateTimeSince(Eval("PlannedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Overdue"><ItemTemplate><%# CalculateOverdueTime(Eval("PlannedDelivaryDate"), "1") %></ItemTemplate></asp:TemplateField>
        </Columns>
        </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="Report2UpdatePanel" runat="server"><ContentTemplate>
    <h3><asp:Label ID="Report2TitleLabel" runat="server" Text="Wait for quote: sent, not planned" /></h3>
    <asp:Label ID="Report2ParamTitleLabel" runat="server" Text="Work days waiting more than:" /> <asp:DropDownList ID="Report2paramDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UpdateReport2"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="10" Text="10" Selected="True" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="20" Text="20" /></asp:DropDownList> <asp:DropDownList ID="Report2YNDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UpdateReport2"><asp:ListItem Value="0" Text="Include 'NO' items" Selected="True" /><asp:ListItem Value="1" Text="Without 'NO' items" /></asp:DropDownList>
    <asp:ImageButton ID="ExportToExcel2" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" />
    <asp:UpdateProgress ID="UpdateProgress2" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
        <asp:GridView ID="Report2GridView" runat="server" AutoGenerateColumns="false" DataSourceID="Report2DataSource" EmptyDataText="No work orders">
        <Columns>
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="TextFieldA" HeaderText="Item" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
            <asp:BoundField DataField="OrderNumber" HeaderText="Order number" />
            <asp:BoundField DataField="TextFieldB" HeaderText="Text B" />
            <asp:BoundField DataField="TextFieldC" HeaderText="Text C" />
            <asp:TemplateField HeaderText="Sent"><ItemTemplate><%# FormatDate(Eval("SendDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Planned delivery"><ItemTemplate><%# FormatDate(Eval("PlannedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Date A"><ItemTemplate><%# FormatDate(Eval("DateFieldA")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Customer approval"><ItemTemplate><%# FormatDate(Eval("DateFieldB")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Actual delivery"><ItemTemplate><%# FormatDate(Eval("ActualDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Waiting"><ItemTemplate><%# CalculateTimeSince(Eval("SendDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Overdue"><ItemTemplate><%# CalculateOverdueTime(Eval("SendDate"), "2") %></ItemTemplate></asp:TemplateField>
        </Columns>
        </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="Report3Updatepanel" runat="server"><ContentTemplate>
    <h3><asp:Label ID="Report3TitleLabel" runat="server" Text="Wait for customer approval" /></h3>
    <asp:Label ID="Report3DateTitleLabel" runat="server" Text="Work days waiting more than:" /> <asp:DropDownList ID="Report3paramDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UpdateReport3"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" Selected="True" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="20" Text="20" /></asp:DropDownList> <asp:DropDownList ID="Report3YNDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UpdateReport3"><asp:ListItem Value="0" Text="Include 'NO' items" Selected="True" /><asp:ListItem Value="1" Text="Without 'NO' items" /></asp:DropDownList>
    <asp:ImageButton ID="ExportToExcel3" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" />
    <asp:UpdateProgress ID="Report3UpdateProgress" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
        <asp:GridView ID="Report3GridView" runat="server" AutoGenerateColumns="false" DataSourceID="Report3DataSource" EmptyDataText="No work orders">
        <Columns>
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="TextFieldA" HeaderText="Item" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
            <asp:BoundField DataField="OrderNumber" HeaderText="Order number" />
            <asp:BoundField DataField="TextFieldB" HeaderText="Text B" />
            <asp:BoundField DataField="TextFieldC" HeaderText="Text C" />
            <asp:TemplateField HeaderText="Sent"><ItemTemplate><%# FormatDate(Eval("SendDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Planned delivery"><ItemTemplate><%# FormatDate(Eval("PlannedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Date A"><ItemTemplate><%# FormatDate(Eval("DateFieldA")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Customer approval"><ItemTemplate><%# FormatDate(Eval("DateFieldB")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Actual delivery"><ItemTemplate><%# FormatDate(Eval("ActualDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Waiting"><ItemTemplate><%# CalculateTimeSince(Eval("PlannedDelivaryDate"), Eval("SendDate"), Eval("RequestedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Overdue"><ItemTemplate><%# CalculateOverdueTime(Eval("PlannedDelivaryDate"), Eval("SendDate"), Eval("RequestedDelivaryDate"), "3") %></ItemTemplate></asp:TemplateField>
        </Columns>
        </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="Report4Updatepanel" runat="server"><ContentTemplate>
    <h3><asp:Label ID="Report4TitleLabel" runat="server" Text="Wait for order: approved, not delivered" /></h3>
    <asp:Label ID="Report4ParamTitleLabel" runat="server" Text="Work days waiting more than:" /> <asp:DropDownList ID="Report4paramDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UpdateReport4"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" Selected="True" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="20" Text="20" /></asp:DropDownList> <asp:DropDownList ID="Report4YNDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UpdateReport4"><asp:ListItem Value="0" Text="Include 'NO' items" Selected="True" /><asp:ListItem Value="1" Text="Without 'NO' items" /></asp:DropDownList>
    <asp:ImageButton ID="ExportToExcel4" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" />
    <asp:UpdateProgress ID="Report4UpdateProgress" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
        <asp:GridView ID="Report4GridView" runat="server" AutoGenerateColumns="false" DataSourceID="Report4DataSource" EmptyDataText="No work orders">
        <Columns>
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="TextFieldA" HeaderText="Item" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
            <asp:BoundField DataField="OrderNumber" HeaderText="Order number" />
            <asp:BoundField DataField="TextFieldB" HeaderText="Text B" />
            <asp:BoundField DataField="TextFieldC" HeaderText="Text C" />
            <asp:TemplateField HeaderText="Sent"><ItemTemplate><%# FormatDate(Eval("SendDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Planned delivery"><ItemTemplate><%# FormatDate(Eval("PlannedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Date A"><ItemTemplate><%# FormatDate(Eval("DateFieldA")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Customer approval"><ItemTemplate><%# FormatDate(Eval("DateFieldB")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Actual delivery"><ItemTemplate><%# FormatDate(Eval("ActualDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Waiting"><ItemTemplate><%# CalculateTimeSince(Eval("DateFieldB")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Overdue"><ItemTemplate><%# CalculateOverdueTime(Eval("DateFieldB"), "4") %></ItemTemplate></asp:TemplateField>
        </Columns>
        </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="DebatePanel" runat="server"><ContentTemplate>
    <h3><asp:Label ID="DebateTitlelabel" runat="server" Text="In debate" /></h3>
    <asp:ImageButton ID="ExportToExcelDebate" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" />
        <asp:GridView ID="DebateGridview" runat="server" AutoGenerateColumns="false" DataSourceID="DebateReportDataSource" EmptyDataText="No work orders">
        <Columns>
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="TextFieldA" HeaderText="Item" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
            <asp:BoundField DataField="OrderNumber" HeaderText="Order number" />
            <asp:BoundField DataField="TextFieldB" HeaderText="Text B" />
            <asp:BoundField DataField="TextFieldC" HeaderText="Text C" />
            <asp:TemplateField HeaderText="Sent"><ItemTemplate><%# FormatDate(Eval("SendDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Planned delivery"><ItemTemplate><%# FormatDate(Eval("PlannedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Date A"><ItemTemplate><%# FormatDate(Eval("DateFieldA")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Customer approval"><ItemTemplate><%# FormatDate(Eval("DateFieldB")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Actual delivery"><ItemTemplate><%# FormatDate(Eval("ActualDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Waiting"><ItemTemplate><%# CalculateTimeSince(Eval("DateFieldB")) %></ItemTemplate></asp:TemplateField>
        </Columns>
        </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
<asp:SqlDataSource ID="Report1DataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>" />
<asp:SqlDataSource ID="Report2DataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>" />
<asp:SqlDataSource ID="Report3DataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>" />
<asp:SqlDataSource ID="Report4DataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>" />
<asp:SqlDataSource ID="DebateReportDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>" />
</form>
</body>
</html>
