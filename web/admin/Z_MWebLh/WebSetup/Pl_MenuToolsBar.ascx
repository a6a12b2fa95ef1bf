<%@ Control Language="C#" AutoEventWireup="true" Inherits="adminZ_MWebLh_WebSetup_Pl_MenuToolsBar" %>
<table class="m_tab m_menu"><tr>
<td><a href="PlTm.aspx<%= PlQuery %>">特码</a></td>
<td><a href="PlBTmZm.aspx<%= PlQuery %>">B盘特码/正码</a></td>
<td><a href="PlZm.aspx<%= PlQuery %>">正码</a></td>
<td><a href="PlZmTm.aspx<%= PlQuery %>">正码特</a></td>
<td><a href="PlZmYL.aspx<%= PlQuery %>">正码两面</a></td>
<td><a href="PlLM.aspx<%= PlQuery %>">连码/生肖</a></td>
<td><a href="PlBall.aspx<%= PlQuery %>">半波</a></td>
<td><a href="PlYxWs.aspx<%= PlQuery %>">一肖/尾数</a></td>
</tr></table>
