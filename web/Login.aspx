<%@ Page Language="C#" AutoEventWireup="true" Inherits="ManageLogin" %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>管理员登入</title>
<link href="admin/css/pl.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<table class="m_tab">
<tr class="m_title"><td colspan="2">管理员登入</td></tr>
<tr><td>帐号</td><td><asp:TextBox ID="TxtUserName" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="TxtPassword" runat="server" TextMode="Password" /></td></tr>
<tr><td colspan="2" align="center"><asp:Button ID="ButLogin" runat="server" Text="登入" OnClick="ButLogin_Click" /></td></tr>
</table>
</form>
</body>
</html>
