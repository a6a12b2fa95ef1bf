/*
 * On application start, copies the connection string, the time-zone offset and the logout page
 * address from appSettings into Application state, where the login page reads MySqlConn by that
 * key.
 */
using System;
using System.Configuration;
using System.Web;

namespace ASP
{
    /// <summary>
    /// 应用程序：启动时把 web.config 的连接字符串、时区和登出页放入 Application
    /// </summary>
    public class global_asax : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            Application["MySqlConn"] = ConfigurationManager.AppSettings["MySqlConn"];
            Application["TimeZone"] = ConfigurationManager.AppSettings["TimeZone"];
            Application["ManageLogoutUrl"] = ConfigurationManager.AppSettings["ManageLogoutUrl"];
        }
    }
}
