<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="StyledCheckBox.ascx.cs" Inherits="LANVOVEX.UserControls.StyledCheckBox" %>
<asp:CheckBox ID="myChckBox" runat="server" />
<ajaxToolkit:ToggleButtonExtender ID="ToggleButtonExtender1" runat="server" TargetControlID="myChckBox" />
<asp:Label ID="chckBoxTxt" runat="server" AssociatedControlID="myChckBox" />
