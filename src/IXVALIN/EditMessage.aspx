<%@ Page Title="Message" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.EditMessage" %>
<%@ Register TagPrefix="uc" TagName="StyledCheckBox" Src="~/UserControls/StyledCheckBox.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Literal ID="SessionLiteral" runat="server" />
    <h2>Message</h2>
    <p><asp:Label ID="lblMsgTitle" runat="server" AssociatedControlID="txtMsgTitle" Text="Title" /><br />
       <asp:TextBox ID="txtMsgTitle" runat="server" MaxLength="100" Columns="60" /></p>
    <p><asp:Label ID="lblMsgText" runat="server" AssociatedControlID="txtMsgText" Text="Text" /><br />
       <asp:TextBox ID="txtMsgText" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></p>
    <p><asp:Label ID="lblDisplay" runat="server" Text="Shown" /> <uc:StyledCheckBox ID="ckDisplay" runat="server" Checked="true" /></p>
    <p><asp:Label ID="lblExpirationDate" runat="server" AssociatedControlID="calExpirationDate" Text="Expires on (dd/mm/yyyy)" /><br />
       <asp:TextBox ID="calExpirationDate" runat="server" Columns="10" />
       <uc:CyberioCalendar ID="sendDateCalendar" runat="server" TargetControlID="calExpirationDate" /></p>
    <p><asp:Label ID="lblContractorNames" runat="server" Text="Shown to" /><br />
       <asp:CheckBoxList ID="CheckBoxListContractors" runat="server" DataTextField="GetOrgName" DataValueField="GetOrgId" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="OK" OnClick="btnOk_Click" />
       <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" /></p>
</asp:Content>
