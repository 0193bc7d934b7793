<%@ Page Title="Dictionary" Language="C#" MasterPageFile="~/ADMIN/AdminMaster.master" AutoEventWireup="true" Inherits="LANVOVEX.admin.DictEdit" %>
<asp:Content ID="Content2" ContentPlaceHolderID="mainContent" runat="server">
    <%= LANVOVEX.Dictionary.Translate("DictEdit.Filter") %>
    <asp:TextBox ID="filterText" runat="server" AutoPostBack="true" />
    <asp:GridView ID="dictGrid" runat="server" DataSourceID="LinqDataSource1" DataKeyNames="DictTerm" AutoGenerateColumns="false"
        AutoGenerateEditButton="true" AllowPaging="true" PageSize="30" AllowSorting="true">
        <Columns>
            <asp:BoundField DataField="DictTerm" HeaderText="DictTerm" ReadOnly="true" SortExpression="DictTerm" />
            <asp:BoundField DataField="en" HeaderText="en" SortExpression="en" />
            <asp:BoundField DataField="he" HeaderText="he" SortExpression="he" />
            <asp:BoundField DataField="ru" HeaderText="ru" SortExpression="ru" />
        </Columns>
    </asp:GridView>
    <lq:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="LANVOVEX.Dict.lqDictDataContext" TableName="Dicts" EnableUpdate="true"
        Where="DictTerm.Contains(@filter) || en.Contains(@filter) || he.Contains(@filter)" OrderBy="DictTerm">
        <WhereParameters>
            <asp:ControlParameter Name="filter" ControlID="filterText" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </WhereParameters>
    </lq:LinqDataSource>
</asp:Content>
