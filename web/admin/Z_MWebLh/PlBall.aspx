<%@ Page Language="C#" AutoEventWireup="true" Inherits="adminZ_MWebLh_PlBall" %>
<%@ Register TagPrefix="uc1" TagName="Pl_MenuToolsBar" Src="WebSetup/Pl_MenuToolsBar.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>半波赔率</title>
<link href="../css/pl.css" rel="stylesheet" type="text/css" />
<script src="../js/pl.js" type="text/javascript"></script>
</head>
<body>
<form id="form1" runat="server">
<uc1:Pl_MenuToolsBar ID="WebSetup_Pl_MenuToolsBar" runat="server" />
<table class="m_tab"><tr>
<td>盘口 <select id="ltype" runat="server" data-q="ltype" onchange="PlGo()"><option value="LA">A盘</option><option value="LB">B盘</option><option value="LC">C盘</option><option value="LD">D盘</option><option value="LE">E盘</option><option value="LF">F盘</option><option value="LG">G盘</option></select></td>
<td>显示 <select id="pct" runat="server" data-q="pct" onchange="PlGo()"><option value="0">注数/金额</option><option value="1">注数</option><option value="2">金额</option></select></td>
<td>现在时间 <asp:Label ID="LabNowDate" runat="server" /></td>
</tr></table>
<table class="m_tab"><tr class="m_title"><td>半波</td><td>期数</td><td>开奖时间</td></tr><tr><td></td><td id="Labtmwinno" runat="server"></td><td id="Labtmwindate" runat="server"></td></tr></table>
<table id="TSetupPl" runat="server" class="m_tab">
<tr><td><input id="ButPlValue" type="checkbox" runat="server" /><label for="ButPlValue">连动各盘（保持盘差）</label>
<asp:Button ID="ButOk" runat="server" Text="提交赔率" OnClientClick="WagerFill();" OnClick="ButOk_Click" />
<input id="WagerTxt" type="text" runat="server" style="display:none" /> 赔率前加 A 为停押，加 B 为开放</td></tr>
</table>
<table id="TableA" runat="server" class="m_tab"><tr class="m_title"><td>类别</td><td>B盘差</td><td>C盘差</td><td>D盘差</td><td>E盘差</td><td>F盘差</td><td>G盘差</td></tr></table>
<table id="glist_table" runat="server" class="m_tab">
<tr class="m_title"><td>项目</td><td>赔率</td><td>注数/金额</td><td>项目</td><td>赔率</td><td>注数/金额</td><td>项目</td><td>赔率</td><td>注数/金额</td><td>项目</td><td>赔率</td><td>注数/金额</td></tr>
<tr><td class="m_num">红单</td><td id="TSrOdd" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLrOdd" runat="server" /></td><td class="m_num">红双</td><td id="TSrEven" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLrEven" runat="server" /></td><td class="m_num">红大</td><td id="TSrBig" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLrBig" runat="server" /></td><td class="m_num">红小</td><td id="TSrSmall" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLrSmall" runat="server" /></td></tr>
<tr><td class="m_num">绿单</td><td id="TSgOdd" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLgOdd" runat="server" /></td><td class="m_num">绿双</td><td id="TSgEven" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLgEven" runat="server" /></td><td class="m_num">绿大</td><td id="TSgBig" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLgBig" runat="server" /></td><td class="m_num">绿小</td><td id="TSgSmall" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLgSmall" runat="server" /></td></tr>
<tr><td class="m_num">蓝单</td><td id="TSbOdd" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLbOdd" runat="server" /></td><td class="m_num">蓝双</td><td id="TSbEven" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLbEven" runat="server" /></td><td class="m_num">蓝大</td><td id="TSbBig" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLbBig" runat="server" /></td><td class="m_num">蓝小</td><td id="TSbSmall" runat="server" data-class="21"></td><td><asp:HyperLink ID="HLbSmall" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
