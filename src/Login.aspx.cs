/*
 * Handles the login button. It checks the entered name and password against the manager table. On
 * a match it stores the name in Session under ManageUser and redirects to the special-number odds
 * page. A miss, or a database error, is shown to the user as a script alert.
 */
using System;
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// 管理员登入：帐号密码正确时把帐号记入 Session，转往特码赔率页
/// </summary>
public partial class ManageLogin : Page
{
    protected TextBox TxtUserName;
    protected TextBox TxtPassword;
    protected Button ButLogin;

    protected void ButLogin_Click(object sender, EventArgs e)
    {
        try
        {
            OleDbConnection myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
            myConnection.Open();
            // The values bind to the two ? marks by position, name first, then password.
            OleDbCommand myCommand = new OleDbCommand("SELECT UserName FROM manager WHERE UserName = ? and UserPass = ?", myConnection);
            myCommand.Parameters.AddWithValue("@UserName", TxtUserName.Text);
            myCommand.Parameters.AddWithValue("@UserPass", TxtPassword.Text);
            OleDbDataReader myReader = myCommand.ExecuteReader();
            bool lFound = myReader.Read();
            myReader.Close();
            myConnection.Close();
            if (!lFound)
            {
                Response.Write("<script>alert('提示信息！帐号或密码错误！')</script>");
                return;
            }
            Session["ManageUser"] = TxtUserName.Text;
            // Passing false leaves the response running, so the handler returns normally instead
            // of being cut off.
            Response.Redirect("admin/Z_MWebLh/PlTm.aspx?ltype=LA&pct=0", false);
        }
        catch (OleDbException error1)
        {
            // Quotes and line breaks are replaced so the message cannot end the alert's string
            // literal.
            Response.Write("<script>alert('提示信息！ " + error1.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
    }
}
