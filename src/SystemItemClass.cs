/*
 * Checks that a manager is logged in before a page runs. If Session has no ManageUser, or no
 * manager row matches, it redirects to the logout address and returns false. Otherwise it copies
 * into Session the manager's settings, the company's shift values and that company's newest draw,
 * then returns true. SqlConn must be set before the call.
 */
using System;
using System.Data.OleDb;
using System.Web.UI;

/// <summary>
/// 管理员登入验证：未登入时转往登出页；已登入时读出帐号、公司和当前期数写入 Session
/// </summary>
public class SystemItemClass
{
    public string SqlConn;

    public SystemItemClass(string vTimeZone)
    {
    }

    public bool Manage_Login_Verification(Page vPage, string vLogoutUrl)
    {
        if (vPage.Session["ManageUser"] == null)
        {
            vPage.Response.Redirect(vLogoutUrl, false);
            return false;
        }
        // The finally block below closes this connection whichever way the query part exits.
        OleDbConnection myConnection = new OleDbConnection(SqlConn);
        myConnection.Open();
        try
        {
            OleDbCommand myCommand = new OleDbCommand("SELECT m.AdminLevel, m.CoNo, m.class_id, m.SubShow, m.ChipList, c.tmAtoBValue, c.zmAtoBValue FROM manager m INNER JOIN company c ON m.CoNo = c.CoNo WHERE m.UserName = ?", myConnection);
            myCommand.Parameters.AddWithValue("@UserName", vPage.Session["ManageUser"].ToString());
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (!myReader.Read())
            {
                myReader.Close();
                vPage.Response.Redirect(vLogoutUrl, false);
                return false;
            }
            foreach (string lKey in new string[] { "AdminLevel", "CoNo", "class_id", "SubShow", "ChipList", "tmAtoBValue", "zmAtoBValue" })
            {
                // Every value is stored as a string, so a database null becomes an empty string.
                vPage.Session[lKey] = myReader[lKey].ToString();
            }
            myReader.Close();

            //当前期数
            myCommand = new OleDbCommand("SELECT tmwinno, tmwinName, tmwindate, TmStop FROM tmwin WHERE CoNo = ? and tmwinno = (SELECT max(tmwinno) FROM tmwin WHERE CoNo = ?)", myConnection);
            // The same company number is added twice because each of the two ? marks binds by
            // position.
            myCommand.Parameters.AddWithValue("@CoNo", vPage.Session["CoNo"].ToString());
            myCommand.Parameters.AddWithValue("@CoNo", vPage.Session["CoNo"].ToString());
            myReader = myCommand.ExecuteReader();
            // If there are no draw rows, the draw keys keep whatever Session held before.
            if (myReader.Read())
            {
                foreach (string lKey in new string[] { "tmwinno", "tmwinName", "tmwindate", "TmStop" })
                {
                    vPage.Session[lKey] = myReader[lKey].ToString();
                }
            }
            myReader.Close();
        }
        finally
        {
            myConnection.Close();
        }
        return true;
    }
}
