/*
 * Shows and edits the per-item rate values ("Pl") and bet totals for classes 16, 17, 18 and 35,
 * for the period and company held in session state. Page_Load checks the login and fills the
 * header. For admin level "0" it builds the offset table (PlDiffShow) on every request. On first
 * load it draws each item's rate cell (tmplshow, then plValueBrowse) and then its bet count and
 * stake link (Chip_Money_Get, then tmjeshow). ButOk_Click parses the hidden WagerTxt field and
 * calls TmplUpdate for each item, which updates the tmtype table and redraws that item's cell. The
 * helpers all use the shared myConnection field and expect the caller to have opened it.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
public partial class adminZ_MWebLh_PlZmYL : System.Web.UI.Page
{
    /// <summary>
    /// Created anew in each Page_Load and shared by every helper on the page; only Page_Load and
    /// ButOk_Click open and close it, so a helper called from anywhere else would find it closed.
    /// </summary>
    OleDbConnection myConnection;
    /// <summary>
    /// Runs before ButOk_Click on a postback, so the offset labels PlDiffShow creates already exist
    /// when the click handler looks them up.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The connection string comes from application state; a missing entry throws here and
            // is reported by the general catch below.
            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
            SystemItemClass systemItem = new SystemItemClass(Application["TimeZone"].ToString());
            systemItem.SqlConn = Application["MySqlConn"].ToString();
            // On a failed login check the method returns before the connection is opened; the
            // Close in finally does nothing on a connection that was never opened.
            if (systemItem.Manage_Login_Verification(this.Page, Application["ManageLogoutUrl"].ToString()) == false)
            {
                return;
            }
            LabNowDate.Text = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("MM-dd HH:mm");             
            Labtmwinno.InnerHtml = Session["tmwinName"].ToString();
            // DateTime.Parse uses the current culture; an unparsable session value throws
            // FormatException, which the general catch reports as an alert.
            DateTime lwindate = DateTime.Parse(Session["tmwindate"].ToString());
            // Splits the period date into two lines: month-day, then hour:minute.
            Labtmwindate.InnerHtml = lwindate.ToString("MM-dd") + "<br>" + lwindate.ToString("HH:mm");
            // Any level other than "0" loses the setup controls and the offset table. If the
            // period state is not "play", the item list is hidden too and nothing is loaded from
            // the database.
            if (Session["AdminLevel"].ToString() != "0")
            {
                TSetupPl.Visible = false;
                TableA.Visible = false;
                if (Session["TmStop"].ToString() != "play")
                {
                    glist_table.Visible = false;
                    return;
                }
            }
            myConnection.Open();
            // Rebuilt on postbacks as well, because the labels are created in code and would
            // otherwise be missing when ButOk_Click reads them.
            if (Session["AdminLevel"].ToString() == "0")
            {
                PlDiffShow();
            }
            // For each class, tmplshow runs before Chip_Money_Get: tmplshow sets every item link
            // to "0", and Chip_Money_Get then overwrites only the items that have bets, so items
            // without bets show 0.
            if (Page.IsPostBack == false)
            {                
                tmplshow("16");
                tmplshow("17");
                tmplshow("18");
                tmplshow("35");
                Chip_Money_Get("16");
                Chip_Money_Get("17");
                Chip_Money_Get("18");
                Chip_Money_Get("35");
            }
            myConnection.Close();
        }
        catch (OleDbException er)
        {
            // Apostrophes and CRLF pairs become spaces so the message cannot end the single-quoted
            // JavaScript string early or break it across lines.
            Response.Write("<script>alert('提示信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception er)
        {
            Response.Write("<script>alert('错误信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            myConnection.Close();
        }
    }
    /// <summary>
    /// Fills each item link with its bet count and/or stake total for one class in the current
    /// period. Returns false on any error, after reporting it in an alert.
    /// </summary>
    private bool Chip_Money_Get(string vtmClassId)
    {
        try
        {
            // A missing query string value throws NullReferenceException here, and the method then
            // returns false after the alert.
            string ltype = Request.QueryString["ltype"].ToString();
            string lpct = Request.QueryString["pct"].ToString();
            string lSubShow = Session["SubShow"].ToString();
            ClsDataManage MyDataManage = new ClsDataManage(Application["TimeZone"].ToString());
            MyDataManage.SetMyConnection = myConnection;
            // The GROUP BY gives one row per item, with its bet count and stake summed. class_id
            // is matched as a prefix, so a session value "A1" also takes in rows whose class_id is
            // "A12".
            string SqlCmd = "SELECT "+
                                  "TmTypeId,"+
                                  "sum( Chip_Number) as Chip_Number ,"+
                                  "sum(tmje) as tmje ,"+
                                  "TmTypeCaption "+
                            "FROM  "+
                                  "v_tmwinchipsum "+
                            "WHERE  "+
                                  "tmDateNo =" + Session["tmwinno"] + 
                                  " and CoNo='" + Session["CoNo"] + "'" +
                                  " and tmClassId ='" + vtmClassId + "' "+
                                  " and class_id like '" + Session["class_id"] + "%' " +
                            "group by  "+
                                  "tmDateNo,"+
                                  "TmTypeId,"+
                                  "TmTypeCaption "+
                            " ORDER BY "+
                                  "TmTypeId ";
            DataSet MySet = new DataSet();
            MyDataManage.GetDataSet(this.Page, ref MySet, SqlCmd);

            string AdminLevel = Session["AdminLevel"].ToString();
            // Rows arrive ordered by TmTypeId; each row is handed to tmjeshow, which updates the
            // link for that item's caption.
            for (int iRow = 0; iRow < MySet.Tables[0].Rows.Count; iRow++)
            {
                DataRow MyRow = MySet.Tables[0].Rows[iRow];
                tmjeshow(AdminLevel, MyRow["TmTypeCaption"].ToString(), MyRow["tmje"].ToString(), MyRow["Chip_Number"].ToString(), MyRow["TmTypeId"].ToString(), ltype, lpct, lSubShow);                
            }
            MySet.Clear();
            MySet.Dispose();
            return true;
        }
        catch (OleDbException er)
        {
            Response.Write("<script>alert('提示信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (Exception er)
        {
            Response.Write("<script>alert('错误信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }  
    /// <summary>
    /// Reads every item of one class from the view chosen by ltype and draws each item's rate cell,
    /// resetting its count link to "0" along the way.
    /// </summary>
    private void tmplshow(string tmClassId)
    {
        OleDbDataReader iReader = null;
        try
        {
            string TableName = "v_tmtype_a";
            string ltype = Request.QueryString["ltype"].ToString();
            string lpct = Request.QueryString["pct"].ToString();
            string lSubShow = Session["SubShow"].ToString();
            // Any ltype outside LA–LG falls back to the initial v_tmtype_a.
            switch (ltype)
            {
                case "LA": TableName = "v_tmtype_a"; break;
                case "LB": TableName = "v_tmtype_b"; break;
                case "LC": TableName = "v_tmtype_c"; break;
                case "LD": TableName = "v_tmtype_d"; break;
                case "LE": TableName = "v_tmtype_e"; break;
                case "LF": TableName = "v_tmtype_f"; break;
                case "LG": TableName = "v_tmtype_g"; break;
            }
            // OleDb binds "?" placeholders by position, not by name, so the two AddWithValue calls
            // must stay in the same order as the placeholders.
            OleDbCommand iCommand = new OleDbCommand("SELECT  TmTypeCaption,tmje,tmNumber,TmTypePl, TmTypePla,  TmTypeId, TmClassId,TmTypeStop " +
                 "  FROM  " + TableName + " " +
                 " WHERE tmClassId =?" +
                 "  and  cono =?" +
                 "  ORDER By TmTypeCaption ", myConnection);
            iCommand.Parameters.AddWithValue("@tmClassId", tmClassId);
            iCommand.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));

            // Step used by the +/- links plValueBrowse draws: 0.01, or 0.1 for class "05".
            string lPlValue="0.01";
            if (tmClassId == "05")
            {
                lPlValue = "0.1";
            }
            iReader = iCommand.ExecuteReader();
            string AdminLevel = Session["AdminLevel"].ToString();
            while (iReader.Read())
            {
                // The markup must contain a HyperLink with ID "HL" plus the caption. If it is
                // missing, FindControl returns null, the next line throws, and the rows left in
                // the reader are skipped.
                HyperLink tmLink = (HyperLink)this.FindControl("HL" + iReader["TmTypeCaption"].ToString());
                tmLink.Text = "0";
                // Trims the rate to at most three decimals with no trailing zeros: 42.500 becomes
                // "42.5" and 1.23456 becomes "1.235".
                plValueBrowse(AdminLevel, iReader["TmTypeCaption"].ToString(), iReader["TmTypeStop"].ToString(), decimal.Parse(iReader["TmTypePl"].ToString()).ToString("0.###"), lPlValue);
            }
            iReader.Close();
        }
        catch (OleDbException er)
        {
            Response.Write("<script>alert('提示信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception er)
        {
            Response.Write("<script>alert('错误信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");

        }
        finally
        {
            // Closes the reader when an exception skips the Close inside the try; closing it twice
            // is harmless.
            if (iReader != null) iReader.Close();
        }
    }
    /// <summary>
    /// Adds one row per class to TableA, holding that class's six offsets B–G. It has no catch of
    /// its own, so its errors reach Page_Load's handlers.
    /// </summary>
    private void PlDiffShow()
    {
        string strSQLWhere = "tmClassId ='16' or tmClassId ='17' or tmClassId ='18' or tmClassId ='35' ";
        // Offsets are rounded to three places in SQL and then formatted again with "0.###" below.
        OleDbCommand iCommand = new OleDbCommand("SELECT " +
                      " SysId, TmClassId, TmClassName,  CoNo, " +
                      " TmSetupAuto, TmJe,Round(TmPlB,3) as TmPlB,Round(TmPlC,3) as TmPlC,Round(TmPlD,3) as TmPlD,Round(TmPlE,3) as TmPlE,Round(TmPlF,3) as TmPlF,Round(TmPlG,3) as TmPlG " +
                      " FROM tmplsetupauto where ("+strSQLWhere+") and CoNo = ?  Order by TmClassId ", myConnection);
        iCommand.Parameters.AddWithValue("@CoNo", Session["CoNo"].ToString());
        OleDbDataReader iReader = iCommand.ExecuteReader();
        int tRow= 0;
        while (iReader.Read())
        {
            HtmlTableRow iRow = new HtmlTableRow();
            HtmlTableCell iCell = new HtmlTableCell();
            // cell 1
            iCell.Attributes.Add("class", "m_mem_ed");
            iCell.InnerHtml = "" + iReader["TmClassName"].ToString() + "";
            iCell.ID = "TmClassName" + tRow.ToString();
            iRow.Controls.Add(iCell);
            // cell 2
            iCell = new HtmlTableCell(); iCell.Align = "right";
            Label iLabel = new Label();
            // Label IDs follow "TmPlB" plus the class id, for example "TmPlB16"; ButOk_Click finds
            // the offsets by rebuilding the same IDs.
            iLabel.ID = "TmPlB" + iReader["tmClassId"].ToString();
            iLabel.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            iLabel.Text = decimal.Parse(iReader["TmPlB"].ToString()).ToString("0.###");
            iCell.Controls.Add(iLabel);
            iRow.Controls.Add(iCell);

            // cell 3
            iCell = new HtmlTableCell(); iCell.Align = "right";
            iLabel = new Label();
            iLabel.ID = "TmPlC" + iReader["tmClassId"].ToString();
            iLabel.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            iLabel.Text = decimal.Parse(iReader["TmPlC"].ToString()).ToString("0.###");
            iCell.Controls.Add(iLabel);
            iRow.Controls.Add(iCell);

            // cell 4
            iCell = new HtmlTableCell(); iCell.Align = "right";
            iLabel = new Label();
            iLabel.ID = "TmPlD" + iReader["tmClassId"].ToString();
            iLabel.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            iLabel.Text = decimal.Parse(iReader["TmPlD"].ToString()).ToString("0.###");
            iCell.Controls.Add(iLabel);
            iRow.Controls.Add(iCell);

            // cell 5
            iCell = new HtmlTableCell(); iCell.Align = "right";
            iLabel = new Label();
            iLabel.ID = "TmPlE" + iReader["tmClassId"].ToString();
            iLabel.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            iLabel.Text = decimal.Parse(iReader["TmPlE"].ToString()).ToString("0.###");
            iCell.Controls.Add(iLabel);
            iRow.Controls.Add(iCell);

            // cell 6
            iCell = new HtmlTableCell(); iCell.Align = "right";
            iLabel = new Label();
            iLabel.ID = "TmPlF" + iReader["tmClassId"].ToString();
            iLabel.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            iLabel.Text = decimal.Parse(iReader["TmPlF"].ToString()).ToString("0.###");
            iCell.Controls.Add(iLabel);
            iRow.Controls.Add(iCell);

            // cell 7
            iCell = new HtmlTableCell(); iCell.Align = "right";
            iLabel = new Label();
            iLabel.ID = "TmPlG" + iReader["tmClassId"].ToString();
            iLabel.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            iLabel.Text = decimal.Parse(iReader["TmPlG"].ToString()).ToString("0.###");
            iCell.Controls.Add(iLabel);
            iRow.Controls.Add(iCell);

            
            iRow.Attributes.Add("class", "m_rig");
            // Highlighting on click and hover is done by the client-side light_bar function.
            iRow.Attributes.Add("onmousedown", "light_bar(this,'clk')");
            iRow.Attributes.Add("onmouseover", "light_bar(this,'ovr')");
            iRow.Attributes.Add("onmouseout", "light_bar(this,'out')");
            // Inserting at tRow+1 keeps the rows in the query's TmClassId order: the first class
            // goes to index 1, the second to 2, and so on.
            TableA.Rows.Insert(tRow+1, iRow);// +1 为了排除最上面的菜单

            tRow++;
        }
        iReader.Close();
    }
    /// <summary>
    /// Writes the HTML of the cell "TS" plus the caption. Level "0" gets the rate, an edit box and
    /// links that step the value up and down; other levels get only the rate.
    /// </summary>
    private void plValueBrowse( string AdminLevel ,string TmCaption, string TmTypeStop, string TmTypePl,string lPlValue )
    {
        try
        {
            HtmlTableCell iTmPlCell = (HtmlTableCell)this.FindControl("TS" + TmCaption);
            string lCaptionAttr = HttpUtility.HtmlAttributeEncode(TmCaption);
            string lCaptionJs = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(TmCaption).Replace("%", "\\u0025"));
            string lPlText = HttpUtility.HtmlEncode(TmTypePl);
            if (AdminLevel == "0")
            {
                // A stop flag of "1" shows the rate with the Show_PlStop style; any other value
                // uses show_Pl.
                if (TmTypeStop == "1")
                {
                    // The down link passes the step with a leading minus, so 0.01 becomes
                    // addition(caption,-0.01).
                    iTmPlCell.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + lCaptionAttr + "\" class=\"Show_PlStop\">" + lPlText + "</span></td><td ><input  id=\"TxtEditPl" + lCaptionAttr + "\" type=\"text\" style=\"WIDTH: 35px\" /></td><td ><A href=\"javascript:addition('" + lCaptionJs + "'," + lPlValue + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + lCaptionJs + "',-" + lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
                }
                else
                {
                    iTmPlCell.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + lCaptionAttr + "\" class=\"show_Pl\">" + lPlText +  "</span></td><td ><input  id=\"TxtEditPl" + lCaptionAttr + "\" type=\"text\" style=\"WIDTH: 35px\" /></td><td ><A href=\"javascript:addition('" + lCaptionJs + "'," + lPlValue + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + lCaptionJs + "',-" + lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
                }
            }
            else
            {
                iTmPlCell.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td class=\"show_Pl\">" + lPlText + "</td></tr></table>";
            }
        }
        catch (OleDbException er)
        {
            Response.Write("<script>alert('提示信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");

        }
        catch (Exception er)
        {
            Response.Write("<script>alert('错误信息！ "+er.Message.ToString().Replace("'", " ").Replace("\r\n"," ")+"')</script>");
        }
    }
    /// <summary>
    /// Sets the text and target of one item's HyperLink from its bet count, stake total and type
    /// id.
    /// </summary>
    private void tmjeshow(string AdminLevel, string TmCaption, string vtmje, string vtmNumber, string vTmTypeId,string ltype, string lpct, string lSubShow)
    {
        try
        {
            HyperLink tmLink = (HyperLink)this.FindControl("HL" + TmCaption);
            // "0" and any unknown value show count/total, so 12 bets totalling 350 read "12/350";
            // "1" shows only 12 and "2" only 350.
            switch (lpct)
            {
                case "0": tmLink.Text = vtmNumber + "/" + vtmje; break;
                case "1": tmLink.Text = vtmNumber; break;
                case "2": tmLink.Text = vtmje; break;
                default: tmLink.Text = vtmNumber + "/" + vtmje; break;
            }
            // With SubShow "1", any level other than "0" gets plain text; every other case links
            // to ztoday_chip.aspx for that item.
            if (lSubShow == "1" && AdminLevel != "0")
            {
                tmLink.NavigateUrl = "";
            }
            else
            {
                tmLink.NavigateUrl = "ztoday_chip.aspx?TmTypeId=" + vTmTypeId + "&ltype=" + ltype;
            }
        }
        catch (OleDbException er)
        {
            Response.Write("<script>alert('提示信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception er)
        {
            Response.Write("<script>alert('错误信息！ "+er.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+"')</script>");
        }
    }
    /// <summary>
    /// WagerTxt holds entries separated by '#', each "classId@items", with items separated by ';'
    /// and each item "caption$value". For example, "16@01$42.5;02$A#17@03$B" yields (16, 01, 42.5),
    /// (16, 02, A) and (17, 03, B).
    /// </summary>
    protected void ButOk_Click(object sender, EventArgs e)
    {
        try
        {
            if (Session["AdminLevel"].ToString() != "0")
            {
                return;
            }
            string AdminLevel = Session["AdminLevel"].ToString();
            string[] laWagerList1 = new string[0];
            string[] laWagerList2 = new string[0];
            string lWagerTxt = WagerTxt.Value;
            string ltmClassId, lTxtTmCaption, laWagerTxt, lTxtTmTypePl, lPlAValue, lPlBValue, lPlCValue, lPlDValue, lPlEValue, lPlFValue, lPlGValue;
            ltmClassId = "";
            lTxtTmCaption = "";
            laWagerTxt = ""; lTxtTmTypePl = ""; lPlAValue = ""; lPlBValue = ""; lPlCValue = ""; lPlDValue = ""; lPlEValue = ""; lPlFValue = ""; lPlGValue = "";
            laWagerList1 = lWagerTxt.Split('#');
            // The connection is opened once and shared by every TmplUpdate call. It is closed
            // whatever happens.
            bool lSaved = true;
            myConnection.Open();
            string ltype = Request.QueryString["ltype"].ToString();
            foreach (var sWager in laWagerList1)
            {
                if (sWager != "")
                {
                    // An entry without '@' makes IndexOf return -1 and Substring throw. The rest
                    // of the text is then skipped, but updates already run stay in place.
                    ltmClassId = sWager.Substring(0, sWager.IndexOf("@"));
                    if (ltmClassId == "AA")
                    {
                        ltmClassId = "01";
                    }
                    Label LabTmPlValue;
                    // When checked, lPlAValue becomes "0" and the six offsets come from the labels
                    // PlDiffShow built for this class. When unchecked, lPlAValue stays "", and
                    // TmplUpdate then writes only the column for the current ltype.
                    if (ButPlValue.Checked == true)
                    {
                        lPlAValue = "0";
                        // FindControl returns null for a class with no offset row, and reading
                        // Text then throws.
                        LabTmPlValue = (Label)this.FindControl("TmPlB" + ltmClassId);
                        lPlBValue = LabTmPlValue.Text;
                        LabTmPlValue = (Label)this.FindControl("TmPlC" + ltmClassId);
                        lPlCValue = LabTmPlValue.Text;
                        LabTmPlValue = (Label)this.FindControl("TmPlD" + ltmClassId);
                        lPlDValue = LabTmPlValue.Text;
                        LabTmPlValue = (Label)this.FindControl("TmPlE" + ltmClassId);
                        lPlEValue = LabTmPlValue.Text;
                        LabTmPlValue = (Label)this.FindControl("TmPlF" + ltmClassId);
                        lPlFValue = LabTmPlValue.Text;
                        LabTmPlValue = (Label)this.FindControl("TmPlG" + ltmClassId);
                        lPlGValue = LabTmPlValue.Text;
                    }
                    laWagerTxt = sWager.Substring(sWager.IndexOf("@") + 1);
                    laWagerList2 = laWagerTxt.Split(';');
                    foreach (string sWager2 in laWagerList2)
                    {
                        if (sWager2 != "")
                        {
                            lTxtTmCaption = sWager2.Substring(0, sWager2.IndexOf("$"));
                            lTxtTmTypePl = sWager2.Substring(sWager2.IndexOf("$") + 1);
                            // The right side of &= is always evaluated, so every item is still
                            // tried after one fails; one false result is enough to suppress the
                            // success alert.
                            lSaved &= TmplUpdate(AdminLevel, ltmClassId,lTxtTmCaption, ltype, lTxtTmTypePl, lPlAValue, lPlBValue, lPlCValue, lPlDValue, lPlEValue, lPlFValue, lPlGValue);
                        }
                    }
                }
            }
            myConnection.Close();
            if (lSaved)
            {
                Response.Write("<script>alert('提示信息！赔率提交完成！')</script>");
            }
        }
        catch (OleDbException er)
        {
            Response.Write("<script>alert('提示信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception er)
        {
            Response.Write("<script>alert('错误信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            myConnection.Close();
        }
    }
    /// <summary>
    /// Accepts only plain decimals in the invariant culture, with optional surrounding spaces and
    /// sign: " -0.5 " passes, while "1,000", "1e3" and "" fail.
    /// </summary>
    private static bool IsSqlNumber(string value)
    {
        decimal number;
        return decimal.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number);
    }
    /// <summary>
    /// Updates one item's rate or stop flags in tmtype, then redraws its cell when a row changed.
    /// It returns false only when an exception was caught.
    /// </summary>
    private bool TmplUpdate(string AdminLevel, string tmClassId, string TmCaption, string vTmType, string TmPl, string lPlAValue, string lPlBValue, string lPlCValue, string lPlDValue, string lPlEValue, string lPlFValue, string lPlGValue)
    {
        try
        {
            string ltmPlColumn = "TmTypePl";
            string tTmPlSQL = "";
            // With offsets, each column is rebuilt so the entered value lands in the ltype column
            // and the others keep their offsets relative to it. For example, LC with TmPl 40 and
            // offsets B=1, C=2, D=3 gives TmTypePl 38, _b 39, _c 40 and _d 41, while LA with the
            // same input gives TmTypePl 40 and _b 41.
            switch (vTmType)
            {
                case "LA": ltmPlColumn = "TmTypePl"; tTmPlSQL = "TmTypePl =" + TmPl + ",TmTypePl_b =" + TmPl + "+(" + lPlBValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "),TmTypePl_e =" + TmPl + "+(" + lPlEValue + "),TmTypePl_f =" + TmPl + "+(" + lPlFValue + "),TmTypePl_g =" + TmPl + "+(" + lPlGValue + ") "; break;
                // The offsets are pasted into the SQL text as they stand. They are never
                // parameters, so the IsSqlNumber checks below have to vet every one of them
                // before this text can be used.
                case "LB": ltmPlColumn = "TmTypePl_b"; tTmPlSQL = "TmTypePl =" + TmPl + "-(" + lPlBValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlBValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlBValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlBValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlBValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlBValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlBValue + ") "; break;
                case "LC": ltmPlColumn = "TmTypePl_c"; tTmPlSQL = "TmTypePl =" + TmPl + "-(" + lPlCValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlCValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlCValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlCValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlCValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlCValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlCValue + ") "; break;
                case "LD": ltmPlColumn = "TmTypePl_d"; tTmPlSQL = "TmTypePl =" + TmPl + "-(" + lPlDValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlDValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlDValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlDValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlDValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlDValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlDValue + ") "; break;
                case "LE": ltmPlColumn = "TmTypePl_E"; tTmPlSQL = "TmTypePl =" + TmPl + "-(" + lPlEValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlEValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlEValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlEValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlEValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlEValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlEValue + ") "; break;
                case "LF": ltmPlColumn = "TmTypePl_F"; tTmPlSQL = "TmTypePl =" + TmPl + "-(" + lPlFValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlFValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlFValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlFValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlFValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlFValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlFValue + ") "; break;
                case "LG": ltmPlColumn = "TmTypePl_G"; tTmPlSQL = "TmTypePl =" + TmPl + "-(" + lPlGValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlGValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlGValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlGValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlGValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlGValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlGValue + ") "; break;
            }
            string ltmSQL = "";
            string ltmslStop = "0";
            // A leading "A" sets all seven stop flags and a leading "B" clears them; the rest of
            // the text is kept only for redrawing and is not written to the table. An empty TmPl
            // makes Substring throw, so the method returns false.
            switch (TmPl.Substring(0, 1).ToUpper())
            {
                case "A":
                    ltmSQL = "update tmtype  set TmTypeStop = 1,TmTypeStop_B = 1,TmTypeStop_C = 1,TmTypeStop_D = 1, TmTypeStop_E = 1,TmTypeStop_F = 1,TmTypeStop_G = 1  where TmTypeCaption  = ?" +
                        " and tmClassId =?" +
                        " and  cono =?";
                    ltmslStop = "1";
                    TmPl = TmPl.Substring(1);
                    break;
                case "B":
                    ltmSQL = "update tmtype  set TmTypeStop = 0,TmTypeStop_B = 0,TmTypeStop_C = 0,TmTypeStop_D = 0, TmTypeStop_E = 0,TmTypeStop_F = 0,TmTypeStop_G = 0  where TmTypeCaption  = ?" +
                        " and tmClassId =?" +
                                    " and  cono =?";
                    ltmslStop = "0";
                    TmPl = TmPl.Substring(1);
                    break;
                default:
                    // If any value fails IsSqlNumber, ltmSQL stays empty. ExecuteNonQuery then
                    // throws on the empty command text, and the catch returns false.
                    if (lPlAValue == "0")
                    {
                        if (IsSqlNumber(TmPl) && IsSqlNumber(lPlBValue) && IsSqlNumber(lPlCValue) && IsSqlNumber(lPlDValue) && IsSqlNumber(lPlEValue) && IsSqlNumber(lPlFValue) && IsSqlNumber(lPlGValue))
                        {
                            ltmSQL = "update tmtype  set " + tTmPlSQL + " where TmTypeCaption  = ?" +
                                " and tmClassId =?" +
                                " and  cono =?";
                        }
                    }
                    else
                    {
                        if (IsSqlNumber(TmPl))
                        {
                            ltmSQL = "update tmtype  set " + ltmPlColumn + " =" + TmPl + "  where TmTypeCaption  = ?" +
                                " and tmClassId =?" +
                                  " and  cono =?";
                        }
                    }
                    break;
            }

            // The three parameters fill the "?" placeholders in the order caption, class, company,
            // which every branch above shares.
            OleDbCommand iCommand = new OleDbCommand(ltmSQL, myConnection);
            iCommand.Parameters.AddWithValue("@TmTypeCaption", TmCaption);
            iCommand.Parameters.AddWithValue("@tmClassId", tmClassId);
            iCommand.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));
                 
            // The cell is redrawn only when a row matched; zero matched rows still return true.
            if (iCommand.ExecuteNonQuery() > 0)
            {
                // Step for the redrawn links: 0.01, or 0.1 for class "15".
                string lPlValue="0.01";
                if (tmClassId == "15")
                {
                    lPlValue = "0.1";
                }

                // After a numeric update ltmslStop is still "0", so the cell gets the normal style
                // whatever stop flag is stored. The value is shown as entered, not reformatted to
                // three decimals.
                plValueBrowse(AdminLevel, TmCaption, ltmslStop, TmPl, lPlValue);
            }
            return true;
        }
        catch (OleDbException er)
        {
            Response.Write("<script>alert('提示信息！ " + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (Exception er)
        {
            Response.Write("<script>alert('错误信息！ "+er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +"')</script>");
            return false;
        }
    }
}
