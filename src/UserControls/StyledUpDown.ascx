<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="StyledUpDown.ascx.cs" Inherits="LANVOVEX.UserControls.StyledUpDown" %>
<asp:TextBox ID="ValueTextBox" runat="server" Width="40" />
<asp:ImageButton ID="upBtn" runat="server" AlternateText="+" />
<asp:ImageButton ID="downBtn" runat="server" AlternateText="-" />
<ajaxToolkit:NumericUpDownExtender ID="NumericUpDownExtender2" runat="server" TargetControlID="ValueTextBox" />
<cc:numericValidator ID="NumericValidator3" runat="server" ControlToValidate="ValueTextBox" />
<cc:requiredValidator ID="quantityValidator" runat="server" ControlToValidate="ValueTextBox" />
