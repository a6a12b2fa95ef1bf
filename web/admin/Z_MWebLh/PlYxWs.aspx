<%@ Page Language="C#" AutoEventWireup="true" Inherits="adminZ_MWebLh_WebSetup_PlYxWs" %>
<%@ Register TagPrefix="uc1" TagName="Pl_MenuToolsBar" Src="WebSetup/Pl_MenuToolsBar.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>一肖/尾数赔率</title>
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
<table class="m_tab"><tr class="m_title"><td>一肖/尾数</td><td>期数</td><td>开奖时间</td></tr><tr><td></td><td id="Labtmwinno" runat="server"></td><td id="Labtmwindate" runat="server"></td></tr></table>
<table id="TSetupPl" runat="server" class="m_tab">
<tr><td><input id="ButPlValue" type="checkbox" runat="server" /><label for="ButPlValue">连动各盘（保持盘差）</label>
<asp:Button ID="ButOk" runat="server" Text="提交赔率" OnClientClick="WagerFill();" OnClick="ButOk_Click" />
<input id="WagerTxt" type="text" runat="server" style="display:none" /> 赔率前加 A 为停押，加 B 为开放</td></tr>
</table>
<table id="TableA" runat="server" class="m_tab"><tr class="m_title"><td>类别</td><td>B盘差</td><td>C盘差</td><td>D盘差</td><td>E盘差</td><td>F盘差</td><td>G盘差</td></tr></table>
<table id="glist_table" runat="server" class="m_tab">
<tr class="m_title"><td>一肖</td><td>号码</td><td>赔率</td><td>注数/金额</td><td>尾数</td><td>赔率</td><td>注数/金额</td></tr>
<tr><td class="m_num">鼠</td><td id="TmNoyx1" runat="server"></td><td id="TSyx1" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx1" runat="server" /></td><td class="m_num">0尾</td><td id="TSws0" runat="server" data-class="24"></td><td><asp:HyperLink ID="HLws0" runat="server" /></td></tr>
<tr><td class="m_num">牛</td><td id="TmNoyx2" runat="server"></td><td id="TSyx2" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx2" runat="server" /></td><td class="m_num">1尾</td><td id="TSws1" runat="server" data-class="24"></td><td><asp:HyperLink ID="HLws1" runat="server" /></td></tr>
<tr><td class="m_num">虎</td><td id="TmNoyx3" runat="server"></td><td id="TSyx3" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx3" runat="server" /></td><td class="m_num">2尾</td><td id="TSws2" runat="server" data-class="24"></td><td><asp:HyperLink ID="HLws2" runat="server" /></td></tr>
<tr><td class="m_num">兔</td><td id="TmNoyx4" runat="server"></td><td id="TSyx4" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx4" runat="server" /></td><td class="m_num">3尾</td><td id="TSws3" runat="server" data-class="24"></td><td><asp:HyperLink ID="HLws3" runat="server" /></td></tr>
<tr><td class="m_num">龙</td><td id="TmNoyx5" runat="server"></td><td id="TSyx5" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx5" runat="server" /></td><td class="m_num">4尾</td><td id="TSws4" runat="server" data-class="24"></td><td><asp:HyperLink ID="HLws4" runat="server" /></td></tr>
<tr><td class="m_num">蛇</td><td id="TmNoyx6" runat="server"></td><td id="TSyx6" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx6" runat="server" /></td><td class="m_num">5尾</td><td id="TSws5" runat="server" data-class="24"></td><td><asp:HyperLink ID="HLws5" runat="server" /></td></tr>
<tr><td class="m_num">马</td><td id="TmNoyx7" runat="server"></td><td id="TSyx7" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx7" runat="server" /></td><td class="m_num">6尾</td><td id="TSws6" runat="server" data-class="24"></td><td><asp:HyperLink ID="HLws6" runat="server" /></td></tr>
<tr><td class="m_num">羊</td><td id="TmNoyx8" runat="server"></td><td id="TSyx8" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx8" runat="server" /></td><td class="m_num">7尾</td><td id="TSws7" runat="server" data-class="24"></td><td><asp:HyperLink ID="HLws7" runat="server" /></td></tr>
<tr><td class="m_num">猴</td><td id="TmNoyx9" runat="server"></td><td id="TSyx9" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx9" runat="server" /></td><td class="m_num">8尾</td><td id="TSws8" runat="server" data-class="24"></td><td><asp:HyperLink ID="HLws8" runat="server" /></td></tr>
<tr><td class="m_num">鸡</td><td id="TmNoyx10" runat="server"></td><td id="TSyx10" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx10" runat="server" /></td><td class="m_num">9尾</td><td id="TSws9" runat="server" data-class="24"></td><td><asp:HyperLink ID="HLws9" runat="server" /></td></tr>
<tr><td class="m_num">狗</td><td id="TmNoyx11" runat="server"></td><td id="TSyx11" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx11" runat="server" /></td><td></td><td></td><td></td></tr>
<tr><td class="m_num">猪</td><td id="TmNoyx12" runat="server"></td><td id="TSyx12" runat="server" data-class="19"></td><td><asp:HyperLink ID="HLyx12" runat="server" /></td><td></td><td></td><td></td></tr>
</table>
</form>
</body>
</html>
