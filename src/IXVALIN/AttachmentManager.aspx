<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.AttachmentManager" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>LANVOVEX: attachments</title>
    <link href="../Style/Ixvalin_Stylesheet_v9.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <h3>Attachments</h3>
    <% if (_userValid) { %>
    <ajaxToolkit:AsyncFileUpload ID="uploadTool" runat="server" OnUploadedComplete="uploadTool_UploadedComplete" />
    <asp:GridView ID="filesGridView" runat="server" DataSourceID="filesDs" AutoGenerateColumns="false" EmptyDataText="No files"
        OnRowCommand="filesGridView_RowCommand" OnSelectedIndexChanged="filesGridView_SelectedIndexChanged">
        <Columns>
            <asp:BoundField DataField="Name" HeaderText="File" />
            <asp:BoundField DataField="Length" HeaderText="Bytes" />
            <asp:BoundField DataField="LastWriteTime" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy HH:mm}" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="DownloadButton" runat="server" CommandName="filedownload" CommandArgument='<%# Eval("Name") %>' Text="Download" />
                    <asp:LinkButton ID="DeleteButton" runat="server" CommandName="filedelete" CommandArgument='<%# Eval("Name") %>' Text="Delete"
                        OnClientClick="return confirm('Delete this file?');" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <% } %>
    <lq:LinqDataSource ID="filesDs" runat="server" OnSelecting="filesDs_Selecting" OnDeleting="filesDs_Deleting" />
</form>
</body>
</html>
