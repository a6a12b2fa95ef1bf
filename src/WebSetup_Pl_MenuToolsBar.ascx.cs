/*
 * Builds the query that each menu link appends: the current ltype and pct, URL-encoded and joined
 * by &amp; for use inside HTML.
 */
using System;
using System.Web;
using System.Web.UI;

/// <summary>
/// 赔率设定各页之间的菜单，每个链接带上当前的盘口(ltype)和显示方式(pct)
/// </summary>
public partial class adminZ_MWebLh_WebSetup_Pl_MenuToolsBar : UserControl
{
    protected string PlQuery
    {
        get { return "?ltype=" + HttpUtility.UrlEncode(Request.QueryString["ltype"]) + "&amp;pct=" + HttpUtility.UrlEncode(Request.QueryString["pct"]); }
    }
}
