<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.reportsViewer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>Report</title></head>
<body>
<form id="form1" runat="server">
    <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
    <asp:Label ID="errLbl" runat="server" ForeColor="Red" />
    <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" OnUnload="CrystalReportViewer1_Unload" />
</form>
</body>
</html>
