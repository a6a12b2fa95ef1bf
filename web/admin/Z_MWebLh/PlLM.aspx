<%@ Page Language="C#" AutoEventWireup="true" Inherits="adminZ_MWebLh_PlLM" %>
<%@ Register TagPrefix="uc1" TagName="Pl_MenuToolsBar" Src="WebSetup/Pl_MenuToolsBar.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>连码/生肖赔率</title>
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
<table class="m_tab"><tr class="m_title"><td>连码/生肖</td><td>期数</td><td>开奖时间</td></tr><tr><td></td><td id="Labtmwinno" runat="server"></td><td id="Labtmwindate" runat="server"></td></tr></table>
<table id="TSetupPl" runat="server" class="m_tab">
<tr><td><input id="ButPlValue" type="checkbox" runat="server" /><label for="ButPlValue">连动各盘（保持盘差）</label>
<asp:Button ID="ButOk" runat="server" Text="提交赔率" OnClientClick="WagerFill();" OnClick="ButOk_Click" />
<input id="WagerTxt" type="text" runat="server" style="display:none" /> 赔率前加 A 为停押，加 B 为开放</td></tr>
</table>
<table id="TableA" runat="server" class="m_tab"><tr class="m_title"><td>类别</td><td>B盘差</td><td>C盘差</td><td>D盘差</td><td>E盘差</td><td>F盘差</td><td>G盘差</td></tr></table>
<table id="glist_table" runat="server" class="m_tab">
<tr class="m_title"><td>项目</td><td>赔率</td><td>第二赔率</td><td>注数/金额</td></tr>
<tr><td class="m_num">平特一肖</td><td id="TSpt1" runat="server" data-class="08"></td><td></td><td><asp:HyperLink ID="HLpt1" runat="server" /></td></tr>
<tr><td class="m_num">平特尾数</td><td id="TSpt2" runat="server" data-class="08"></td><td></td><td><asp:HyperLink ID="HLpt2" runat="server" /></td></tr>
<tr><td class="m_num">特肖鼠</td><td id="TStx1" runat="server" data-class="11"></td><td id="TStx1A" runat="server" data-class="11"></td><td><asp:HyperLink ID="HLtx1" runat="server" /></td></tr>
<tr><td class="m_num">特肖牛</td><td id="TStx2" runat="server" data-class="11"></td><td id="TStx2A" runat="server" data-class="11"></td><td><asp:HyperLink ID="HLtx2" runat="server" /></td></tr>
<tr><td class="m_num">特肖虎</td><td id="TStx3" runat="server" data-class="11"></td><td id="TStx3A" runat="server" data-class="11"></td><td><asp:HyperLink ID="HLtx3" runat="server" /></td></tr>
<tr><td class="m_num">二肖连</td><td id="TS2y" runat="server" data-class="10"></td><td id="TS2yA" runat="server" data-class="10"></td><td><asp:HyperLink ID="HL2y" runat="server" /></td></tr>
<tr><td class="m_num">三肖连</td><td id="TS3y" runat="server" data-class="10"></td><td id="TS3yA" runat="server" data-class="10"></td><td><asp:HyperLink ID="HL3y" runat="server" /></td></tr>
<tr><td class="m_num">四肖连</td><td id="TS4y" runat="server" data-class="10"></td><td id="TS4yA" runat="server" data-class="10"></td><td><asp:HyperLink ID="HL4y" runat="server" /></td></tr>
<tr><td class="m_num">三中二</td><td id="TS3z2" runat="server" data-class="09"></td><td></td><td><asp:HyperLink ID="HL3z2" runat="server" /></td></tr>
<tr><td class="m_num">三全中</td><td id="TS3z3" runat="server" data-class="09"></td><td></td><td><asp:HyperLink ID="HL3z3" runat="server" /></td></tr>
<tr><td class="m_num">二全中</td><td id="TS2z" runat="server" data-class="09"></td><td></td><td><asp:HyperLink ID="HL2z" runat="server" /></td></tr>
<tr><td class="m_num">特串</td><td id="TStc" runat="server" data-class="09"></td><td></td><td><asp:HyperLink ID="HLtc" runat="server" /></td></tr>
<tr><td class="m_num">红单</td><td id="TShbr" runat="server" data-class="12"></td><td></td><td><asp:HyperLink ID="HLhbr" runat="server" /></td></tr>
<tr><td class="m_num">绿单</td><td id="TShbg" runat="server" data-class="12"></td><td></td><td><asp:HyperLink ID="HLhbg" runat="server" /></td></tr>
<tr><td class="m_num">蓝单</td><td id="TShbb" runat="server" data-class="12"></td><td></td><td><asp:HyperLink ID="HLhbb" runat="server" /></td></tr>
<tr><td class="m_num">四合一</td><td id="TS4h1" runat="server" data-class="25"></td><td></td><td><asp:HyperLink ID="HL4h1" runat="server" /></td></tr>
<tr><td class="m_num">两面单</td><td id="TSlmOdd" runat="server" data-class="38"></td><td id="TSlmOddA" runat="server" data-class="38"></td><td><asp:HyperLink ID="HLlmOdd" runat="server" /></td></tr>
<tr><td class="m_num">两面双</td><td id="TSlmEven" runat="server" data-class="38"></td><td id="TSlmEvenA" runat="server" data-class="38"></td><td><asp:HyperLink ID="HLlmEven" runat="server" /></td></tr>
<tr><td class="m_num">二尾连</td><td id="TSws2" runat="server" data-class="39"></td><td id="TSws2A" runat="server" data-class="39"></td><td><asp:HyperLink ID="HLws2" runat="server" /></td></tr>
<tr><td class="m_num">三尾连</td><td id="TSws3" runat="server" data-class="39"></td><td id="TSws3A" runat="server" data-class="39"></td><td><asp:HyperLink ID="HLws3" runat="server" /></td></tr>
<tr><td class="m_num">总和单</td><td id="TSzh1" runat="server" data-class="43"></td><td id="TSzh1A" runat="server" data-class="43"></td><td><asp:HyperLink ID="HLzh1" runat="server" /></td></tr>
<tr><td class="m_num">总和双</td><td id="TSzh2" runat="server" data-class="43"></td><td id="TSzh2A" runat="server" data-class="43"></td><td><asp:HyperLink ID="HLzh2" runat="server" /></td></tr>
<tr><td class="m_num">三帐</td><td id="TSsz1" runat="server" data-class="44"></td><td id="TSsz1A" runat="server" data-class="44"></td><td><asp:HyperLink ID="HLsz1" runat="server" /></td></tr>
<tr><td class="m_num">一字</td><td id="TSyz1" runat="server" data-class="45"></td><td id="TSyz1A" runat="server" data-class="45"></td><td><asp:HyperLink ID="HLyz1" runat="server" /></td></tr>
<tr><td class="m_num">二字</td><td id="TSez1" runat="server" data-class="46"></td><td id="TSez1A" runat="server" data-class="46"></td><td><asp:HyperLink ID="HLez1" runat="server" /></td></tr>
<tr><td class="m_num">三字</td><td id="TSsz3" runat="server" data-class="47"></td><td id="TSsz3A" runat="server" data-class="47"></td><td><asp:HyperLink ID="HLsz3" runat="server" /></td></tr>
<tr><td class="m_num">四字</td><td id="TSsz4" runat="server" data-class="48"></td><td id="TSsz4A" runat="server" data-class="48"></td><td><asp:HyperLink ID="HLsz4" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
