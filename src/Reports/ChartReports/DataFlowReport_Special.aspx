<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.ChartReports.DataFlowReport_Special" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="Step time deviation (periods)" /></title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:Panel ID="DirectionPanel" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h2><asp:Label ID="PageTitleLabel" runat="server" Text="Step time deviation, periods compared" /></h2>
    <asp:Label ID="DateStringTitleLabel" runat="server" Text="Work orders by:" />
    <asp:DropDownList ID="DateTypeDDL" runat="server">
        <asp:ListItem Value="1" Text="Send date" /><asp:ListItem Value="2" Text="Requested delivery date" />
        <asp:ListItem Value="3" Text="Planned delivery date" /><asp:ListItem Value="4" Text="Actual delivery date" />
    </asp:DropDownList>
    <asp:Label ID="ChooseNumberOfPeriods" runat="server" Text="Periods:" />
    <asp:DropDownList ID="NumPeriodsDDL" runat="server"><asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /></asp:DropDownList>
    <asp:Button ID="SetNumberOfPeriods" runat="server" Text="Set" OnClick="SetNumberPfPeriods" CausesValidation="false" />
    <asp:HiddenField ID="NumPeriodsHiddenField" runat="server" />
    <div><asp:Label ID="DateFromTitleLabel" runat="server" Text="Period 1 from:" />
        <uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
        <cc:requiredValidator ID="RequiredValidator1" runat="server" ControlToValidate="txtFromDate" />
        <uc:CyberioCalendar ID="CyberioCalendar11" runat="server" TargetControlID="txtFromDate" />
        <asp:Label ID="DateTillTitleLabel" runat="server" Text="till:" />
        <uc:CYBERIOReadOnlyTxtBox ID="txtToDate" runat="server" />
        <cc:requiredValidator ID="RequiredValidator2" runat="server" ControlToValidate="txtToDate" />
        <uc:CyberioCalendar ID="CyberioCalendar12" runat="server" TargetControlID="txtToDate" />
        <asp:DropDownList ID="QSetter1" runat="server"><asp:ListItem Value="0" Text="Quarter" /><asp:ListItem Value="1" Text="Q1" /><asp:ListItem Value="2" Text="Q2" /><asp:ListItem Value="3" Text="Q3" /><asp:ListItem Value="4" Text="Q4" /></asp:DropDownList>
        <asp:DropDownList ID="YSetter1" runat="server"><asp:ListItem Value="0" Text="Year" /><asp:ListItem Value="2024" Text="2024" /><asp:ListItem Value="2025" Text="2025" /><asp:ListItem Value="2026" Text="2026" /><asp:ListItem Value="2027" Text="2027" /></asp:DropDownList>
        <asp:Button ID="Time1Set" runat="server" Text="Set" OnClick="SetQY1" CausesValidation="false" /></div>
    <div><asp:Panel ID="Set2Panel1" runat="server" style="display:inline"><asp:Label ID="DateFromAndLabel" runat="server" Text="and " /><asp:Label ID="DateFromLabel2" runat="server" Text="period 2 from:" /></asp:Panel>
        <asp:Panel ID="Set2Panel2" runat="server" style="display:inline"><uc:CYBERIOReadOnlyTxtBox ID="txtFromDate2" runat="server" /><uc:CyberioCalendar ID="CyberioCalendar21" runat="server" TargetControlID="txtFromDate2" /></asp:Panel>
        <asp:Panel ID="Set2Panel3" runat="server" style="display:inline"><asp:Label ID="DateTillTitleLabel2" runat="server" Text="till:" /></asp:Panel>
        <asp:Panel ID="Set2Panel4" runat="server" style="display:inline"><uc:CYBERIOReadOnlyTxtBox ID="txtToDate2" runat="server" /><uc:CyberioCalendar ID="CyberioCalendar22" runat="server" TargetControlID="txtToDate2" /></asp:Panel>
        <asp:Panel ID="Set2Panel5" runat="server" style="display:inline"><asp:DropDownList ID="QSetter2" runat="server"><asp:ListItem Value="0" Text="Quarter" /><asp:ListItem Value="1" Text="Q1" /><asp:ListItem Value="2" Text="Q2" /><asp:ListItem Value="3" Text="Q3" /><asp:ListItem Value="4" Text="Q4" /></asp:DropDownList>
        <asp:DropDownList ID="YSetter2" runat="server"><asp:ListItem Value="0" Text="Year" /><asp:ListItem Value="2024" Text="2024" /><asp:ListItem Value="2025" Text="2025" /><asp:ListItem Value="2026" Text="2026" /><asp:ListItem Value="2027" Text="2027" /></asp:DropDownList>
        <asp:Button ID="Time2Set" runat="server" Text="Set" OnClick="SetQY2" CausesValidation="false" /></asp:Panel></div>
    <div><asp:Panel ID="Set3Panel1" runat="server" style="display:inline"><asp:Label ID="DateFromAndLabel3" runat="server" Text="and " /><asp:Label ID="DateFromLabel3" runat="server" Text="period 3 from:" /></asp:Panel>
        <asp:Panel ID="Set3Panel2" runat="server" style="display:inline"><uc:CYBERIOReadOnlyTxtBox ID="txtFromDate3" runat="server" /><uc:CyberioCalendar ID="CyberioCalendar31" runat="server" TargetControlID="txtFromDate3" /></asp:Panel>
        <asp:Panel ID="Set3Panel3" runat="server" style="display:inline"><asp:Label ID="DateTillTitleLabel3" runat="server" Text="till:" /></asp:Panel>
        <asp:Panel ID="Set3Panel4" runat="server" style="display:inline"><uc:CYBERIOReadOnlyTxtBox ID="txtToDate3" runat="server" /><uc:CyberioCalendar ID="CyberioCalendar32" runat="server" TargetControlID="txtToDate3" /></asp:Panel>
        <asp:Panel ID="Set3Panel5" runat="server" style="display:inline"><asp:DropDownList ID="QSetter3" runat="server"><asp:ListItem Value="0" Text="Quarter" /><asp:ListItem Value="1" Text="Q1" /><asp:ListItem Value="2" Text="Q2" /><asp:ListItem Value="3" Text="Q3" /><asp:ListItem Value="4" Text="Q4" /></asp:DropDownList>
        <asp:DropDownList ID="YSetter3" runat="server"><asp:ListItem Value="0" Text="Year" /><asp:ListItem Value="2024" Text="2024" /><asp:ListItem Value="2025" Text="2025" /><asp:ListItem Value="2026" Text="2026" /><asp:ListItem Value="2027" Text="2027" /></asp:DropDownList>
        <asp:Button ID="Time3Set" runat="server" Text="Set" OnClick="SetQY3" CausesValidation="false" /></asp:Panel></div>
    <div><asp:Panel ID="Set4Panel1" runat="server" style="display:inline"><asp:Label ID="DateFromAndLabel4" runat="server" Text="and " /><asp:Label ID="DateFromLabel4" runat="server" Text="period 4 from:" /></asp:Panel>
        <asp:Panel ID="Set4Panel2" runat="server" style="display:inline"><uc:CYBERIOReadOnlyTxtBox ID="txtFromDate4" runat="server" /><uc:CyberioCalendar ID="CyberioCalendar41" runat="server" TargetControlID="txtFromDate4" /></asp:Panel>
        <asp:Panel ID="Set4Panel3" runat="server" style="display:inline"><asp:Label ID="DateTillTitleLabel4" runat="server" Text="till:" /></asp:Panel>
        <asp:Panel ID="Set4Panel4" runat="server" style="display:inline"><uc:CYBERIOReadOnlyTxtBox ID="txtToDate4" runat="server" /><uc:CyberioCalendar ID="CyberioCalendar42" runat="server" TargetControlID="txtToDate4" /></asp:Panel>
        <asp:Panel ID="Set4Panel5" runat="server" style="display:inline"><asp:DropDownList ID="QSetter4" runat="server"><asp:ListItem Value="0" Text="Quarter" /><asp:ListItem Value="1" Text="Q1" /><asp:ListItem Value="2" Text="Q2" /><asp:ListItem Value="3" Text="Q3" /><asp:ListItem Value="4" Text="Q4" /></asp:DropDownList>
        <asp:DropDownList ID="YSetter4" runat="server"><asp:ListItem Value="0" Text="Year" /><asp:ListItem Value="2024" Text="2024" /><asp:ListItem Value="2025" Text="2025" /><asp:ListItem Value="2026" Text="2026" /><asp:ListItem Value="2027" Text="2027" /></asp:DropDownList>
        <asp:Button ID="Time4Set" runat="server" Text="Set" OnClick="SetQY4" CausesValidation="false" /></asp:Panel></div>
    <asp:Label ID="MaxDaysTitleLabel" runat="server" Text="Days up to:" />
    <asp:DropDownList ID="MaxDaysDDL" runat="server"><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="20" Text="20" Selected="True" /><asp:ListItem Value="30" Text="30" /><asp:ListItem Value="60" Text="60" /></asp:DropDownList>
    <asp:Label ID="StepTitleLabel" runat="server" Text="Step:" />
    <asp:DropDownList ID="StepDDL" runat="server"><asp:ListItem Value="1" Text="1 days" /><asp:ListItem Value="2" Text="2 days" /><asp:ListItem Value="5" Text="5 days" Selected="True" /><asp:ListItem Value="10" Text="10 days" /></asp:DropDownList>
    <asp:Label ID="TextATitle" runat="server" Text="Text field A contains:" /> <asp:TextBox ID="TextFieldABox" runat="server" />
    <asp:Label ID="TextCTitle" runat="server" Text="Text field C contains:" /> <asp:TextBox ID="TextFieldCBox" runat="server" /><br />
    <asp:RadioButtonList ID="StageRBL" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1" Text="Planned before sent" /><asp:ListItem Value="2" Text="Waiting for quote" />
        <asp:ListItem Value="3" Text="Waiting for customer approval" /><asp:ListItem Value="4" Text="Waiting for delivery" />
        <asp:ListItem Value="5" Text="Whole process (delivered)" />
    </asp:RadioButtonList>
    <asp:RequiredFieldValidator ID="StageRequired" runat="server" ControlToValidate="StageRBL" ErrorMessage="Choose a stage" Display="Dynamic" />
    <asp:Button ID="GenerateReportButton" runat="server" Text="Show report" OnClick="GenerateReport" />
    <asp:UpdateProgress ID="Progress" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
    <asp:Label ID="DBG" runat="server" />
    <asp:Chart ID="DataFlowChart" runat="server" Visible="false">
        <Titles><asp:Title Name="Title1" Text="Work orders by days in the stage" /></Titles>
        <Legends><asp:Legend Name="Legend1" Docking="Right" /></Legends>
        <Series>
            <asp:Series Name="1" ChartType="StackedColumn" ChartArea="ChartArea1" />
            <asp:Series Name="1_Current" ChartType="StackedColumn" ChartArea="ChartArea1" />
            <asp:Series Name="2" ChartType="StackedColumn" ChartArea="ChartArea1" />
            <asp:Series Name="2_Current" ChartType="StackedColumn" ChartArea="ChartArea1" />
            <asp:Series Name="3" ChartType="StackedColumn" ChartArea="ChartArea1" />
            <asp:Series Name="3_Current" ChartType="StackedColumn" ChartArea="ChartArea1" />
            <asp:Series Name="4" ChartType="StackedColumn" ChartArea="ChartArea1" />
            <asp:Series Name="4_Current" ChartType="StackedColumn" ChartArea="ChartArea1" />
        </Series>
        <ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas>
    </asp:Chart>
</ContentTemplate></asp:UpdatePanel>
</asp:Panel>
</form>
</body>
</html>
