<%@ Page Title="Reports" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.Reports.AdvReportsViewer" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // The report page's height, so the frame shows it whole.
        function autoResize(id) {
            var frame = document.getElementById(id);
            try { frame.style.height = (frame.contentWindow.document.body.scrollHeight + 40) + 'px'; } catch (e) { frame.style.height = '900px'; }
        }
    </script>
    <asp:Literal ID="ReportLiteral" runat="server" />
</asp:Content>
