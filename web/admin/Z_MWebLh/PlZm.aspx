<%@ Page Language="C#" AutoEventWireup="true" Inherits="adminZ_MWebLh_PlZm" %>
<%@ Register TagPrefix="uc1" TagName="Pl_MenuToolsBar" Src="WebSetup/Pl_MenuToolsBar.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>正码赔率</title>
<link href="../css/pl.css" rel="stylesheet" type="text/css" />
<script src="../js/pl.js" type="text/javascript"></script>
</head>
<body>
<form id="form1" runat="server">
<uc1:Pl_MenuToolsBar ID="WebSetup_Pl_MenuToolsBar" runat="server" />
<table class="m_tab"><tr>
<td>盘口 <select id="ltype" runat="server" data-q="ltype" onchange="PlGo()"><option value="LA">A盘</option><option value="LB">B盘</option><option value="LC">C盘</option><option value="LD">D盘</option><option value="LE">E盘</option><option value="LF">F盘</option><option value="LG">G盘</option></select></td>
<td>显示 <select id="PercentSelect" runat="server" data-q="pct" onchange="PlGo()"><option value="0">注数/金额</option><option value="1">注数</option><option value="2">金额</option></select></td>
<td>现在时间 <asp:Label ID="LabNowDate" runat="server" /></td>
</tr></table>
<table class="m_tab"><tr class="m_title"><td>正码</td><td>期数</td><td>开奖时间</td></tr><tr><td></td><td id="WinNoCell" runat="server"></td><td id="Labtmwindate" runat="server"></td></tr></table>
<table id="TSetupPl" runat="server" class="m_tab">
<tr><td><input id="ButPlValue" type="checkbox" runat="server" /><label for="ButPlValue">连动各盘（保持盘差）</label>
<asp:Button ID="ButOk" runat="server" Text="提交赔率" OnClientClick="WagerFill();" OnClick="ButOk_Click" />
<input id="WagerTxt" type="text" runat="server" style="display:none" /> 赔率前加 A 为停押，加 B 为开放</td></tr>
<tr><td>批量赔率 <input id="TmPlValue" type="text" runat="server" data-prefix="" style="width:40px" />
<asp:HyperLink ID="Cont_red" runat="server">红波</asp:HyperLink>
<asp:HyperLink ID="Cont_blue" runat="server">蓝波</asp:HyperLink>
<asp:HyperLink ID="Cont_green" runat="server">绿波</asp:HyperLink>
<asp:HyperLink ID="Cont_odd" runat="server">单</asp:HyperLink>
<asp:HyperLink ID="Cont_even" runat="server">双</asp:HyperLink>
<asp:HyperLink ID="Cont_big" runat="server">大</asp:HyperLink>
<asp:HyperLink ID="Cont_small" runat="server">小</asp:HyperLink>
<asp:HyperLink ID="Cont_qx" runat="server">前肖</asp:HyperLink>
<asp:HyperLink ID="Cont_hx" runat="server">后肖</asp:HyperLink>
<asp:HyperLink ID="Cont_wx_j" runat="server">金</asp:HyperLink>
<asp:HyperLink ID="Cont_wx_m" runat="server">木</asp:HyperLink>
<asp:HyperLink ID="Cont_wx_s" runat="server">水</asp:HyperLink>
<asp:HyperLink ID="Cont_wx_h" runat="server">火</asp:HyperLink>
<asp:HyperLink ID="Cont_wx_t" runat="server">土</asp:HyperLink>
<asp:HyperLink ID="Cont_jq" runat="server">家禽</asp:HyperLink>
<asp:HyperLink ID="Cont_ys" runat="server">野兽</asp:HyperLink>
</td></tr>
</table>
<table id="TableA" runat="server" class="m_tab"><tr class="m_title"><td>类别</td><td>B盘差</td><td>C盘差</td><td>D盘差</td><td>E盘差</td><td>F盘差</td><td>G盘差</td></tr></table>
<table id="glist_table" runat="server" class="m_tab">
<tr class="m_title"><td>号码</td><td>赔率</td><td>注数/金额</td><td>号码</td><td>赔率</td><td>注数/金额</td><td>号码</td><td>赔率</td><td>注数/金额</td><td>号码</td><td>赔率</td><td>注数/金额</td><td>号码</td><td>赔率</td><td>注数/金额</td></tr>
<tr><td class="m_num">01</td><td id="TS01" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL01" runat="server" /></td><td class="m_num">02</td><td id="TS02" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL02" runat="server" /></td><td class="m_num">03</td><td id="TS03" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL03" runat="server" /></td><td class="m_num">04</td><td id="TS04" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL04" runat="server" /></td><td class="m_num">05</td><td id="TS05" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL05" runat="server" /></td></tr>
<tr><td class="m_num">06</td><td id="TS06" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL06" runat="server" /></td><td class="m_num">07</td><td id="TS07" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL07" runat="server" /></td><td class="m_num">08</td><td id="TS08" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL08" runat="server" /></td><td class="m_num">09</td><td id="TS09" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL09" runat="server" /></td><td class="m_num">10</td><td id="TS10" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL10" runat="server" /></td></tr>
<tr><td class="m_num">11</td><td id="TS11" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL11" runat="server" /></td><td class="m_num">12</td><td id="TS12" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL12" runat="server" /></td><td class="m_num">13</td><td id="TS13" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL13" runat="server" /></td><td class="m_num">14</td><td id="TS14" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL14" runat="server" /></td><td class="m_num">15</td><td id="TS15" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL15" runat="server" /></td></tr>
<tr><td class="m_num">16</td><td id="TS16" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL16" runat="server" /></td><td class="m_num">17</td><td id="TS17" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL17" runat="server" /></td><td class="m_num">18</td><td id="TS18" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL18" runat="server" /></td><td class="m_num">19</td><td id="TS19" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL19" runat="server" /></td><td class="m_num">20</td><td id="TS20" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL20" runat="server" /></td></tr>
<tr><td class="m_num">21</td><td id="TS21" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL21" runat="server" /></td><td class="m_num">22</td><td id="TS22" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL22" runat="server" /></td><td class="m_num">23</td><td id="TS23" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL23" runat="server" /></td><td class="m_num">24</td><td id="TS24" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL24" runat="server" /></td><td class="m_num">25</td><td id="TS25" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL25" runat="server" /></td></tr>
<tr><td class="m_num">26</td><td id="TS26" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL26" runat="server" /></td><td class="m_num">27</td><td id="TS27" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL27" runat="server" /></td><td class="m_num">28</td><td id="TS28" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL28" runat="server" /></td><td class="m_num">29</td><td id="TS29" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL29" runat="server" /></td><td class="m_num">30</td><td id="TS30" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL30" runat="server" /></td></tr>
<tr><td class="m_num">31</td><td id="TS31" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL31" runat="server" /></td><td class="m_num">32</td><td id="TS32" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL32" runat="server" /></td><td class="m_num">33</td><td id="TS33" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL33" runat="server" /></td><td class="m_num">34</td><td id="TS34" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL34" runat="server" /></td><td class="m_num">35</td><td id="TS35" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL35" runat="server" /></td></tr>
<tr><td class="m_num">36</td><td id="TS36" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL36" runat="server" /></td><td class="m_num">37</td><td id="TS37" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL37" runat="server" /></td><td class="m_num">38</td><td id="TS38" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL38" runat="server" /></td><td class="m_num">39</td><td id="TS39" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL39" runat="server" /></td><td class="m_num">40</td><td id="TS40" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL40" runat="server" /></td></tr>
<tr><td class="m_num">41</td><td id="TS41" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL41" runat="server" /></td><td class="m_num">42</td><td id="TS42" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL42" runat="server" /></td><td class="m_num">43</td><td id="TS43" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL43" runat="server" /></td><td class="m_num">44</td><td id="TS44" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL44" runat="server" /></td><td class="m_num">45</td><td id="TS45" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL45" runat="server" /></td></tr>
<tr><td class="m_num">46</td><td id="TS46" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL46" runat="server" /></td><td class="m_num">47</td><td id="TS47" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL47" runat="server" /></td><td class="m_num">48</td><td id="TS48" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL48" runat="server" /></td><td class="m_num">49</td><td id="TS49" runat="server" data-class="05"></td><td><asp:HyperLink ID="HL49" runat="server" /></td></tr>
<tr><td class="m_num">总和单</td><td id="TSZhOdd" runat="server" data-class="06"></td><td><asp:HyperLink ID="HLZhOdd" runat="server" /></td><td class="m_num">总和双</td><td id="TSZhEven" runat="server" data-class="06"></td><td><asp:HyperLink ID="HLZhEven" runat="server" /></td><td class="m_num">总和大</td><td id="TSZhBig" runat="server" data-class="07"></td><td><asp:HyperLink ID="HLZhBig" runat="server" /></td><td class="m_num">总和小</td><td id="TSZhSmall" runat="server" data-class="07"></td><td><asp:HyperLink ID="HLZhSmall" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
