<%@ Control Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.UserControls.columnSorter" %>
<div class="columnSorter">
    <%# colName %>
    <asp:DropDownList ID="operatorDdl" runat="server" />
    <asp:TextBox ID="dateChooser" runat="server" />
    <asp:TextBox ID="date2Chooser" runat="server" Visible="false" />
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="X" ToolTip="X" OnClick="ImageButton1_Click" />
    <asp:Label ID="errMsg" runat="server" CssClass="red" />
</div>
