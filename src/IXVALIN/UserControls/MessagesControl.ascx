<%@ Control Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.UserControls.MessagesControl" %>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LANVOVEX.Bll.clsMessageForOrg" SelectMethod="GetMessages">
    <SelectParameters><asp:SessionParameter Name="OrgId" SessionField="OrganizationId" Type="Int32" /></SelectParameters>
</asp:ObjectDataSource>
<div class="SC_Messages">
    <asp:Repeater ID="Repeater1" runat="server" DataSourceID="ObjectDataSource1">
        <ItemTemplate>
            <div class="SC_Message"><b><%# Eval("MsgTitle") %></b> <small><%# Eval("OrgName") %>, <%# Eval("DateCreated") %></small><br /><%# Eval("MsgTextShort") %></div>
        </ItemTemplate>
    </asp:Repeater>
</div>
