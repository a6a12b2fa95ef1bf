/*
 * Renders a per-caption odds grid with its bet counts and totals for class "21" of the current
 * draw, and lets a level-"0" admin post batches of new odds or stop flags. Page_Load checks the
 * login, fills header labels from session state and hides the setup tables for other levels,
 * stopping early when TmStop is not "play". It then builds the tier-difference rows through
 * PlDiffShow and, on first load, fills the odds cells (tmplshow → plValueBrowse) and the count
 * links (Chip_Money_Get → tmjeshow). ButOk_Click parses the hidden WagerTxt string and calls
 * TmplUpdate once per caption, which runs an UPDATE and redraws that caption's cell through
 * plValueBrowse. Every method uses the shared myConnection field, and errors are reported as
 * script alerts written into the response.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
public partial class adminZ_MWebLh_PlBall : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Created anew in each Page_Load. PlDiffShow, tmplshow, Chip_Money_Get and TmplUpdate use it
    /// without opening it, so their caller must open it first.
    /// </summary>
    private OleDbConnection myConnection;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            // A missing application entry throws NullReferenceException here, which the general
            // catch below turns into an alert.
            this.myConnection = new OleDbConnection(Application["MySqlConn"].ToString());//数据库链接字符串
            SystemItemClass SIC = new SystemItemClass(Application["TimeZone"].ToString()); //参数为时区
            SIC.SqlConn = Application["MySqlConn"].ToString();//数据库链接字符串
            //----------------会员身份认证
            if (SIC.Manage_Login_Verification(this.Page, Application["ManageLogoutUrl"].ToString()) == false)
            {
                // Returning inside the try still runs the finally, and closing a connection that
                // was never opened raises no error.
                return;
            }
            LabNowDate.Text = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("MM-dd HH:mm");//当前日期时间

            // tmwinName and tmwindate must already be in session. If either is missing, ToString
            // throws and the page shows only the error alert.
            Labtmwinno.InnerHtml = Session["tmwinName"].ToString();//当前期名称
            DateTime wDate = DateTime.Parse(Session["tmwindate"].ToString());
            // Splits the draw time over two lines: month-day above hour:minute.
            Labtmwindate.InnerHtml = wDate.ToString("MM-dd") + "<br>" + wDate.ToString("HH:mm");
            //----------------dls或gd或zd登入
            if (Session["AdminLevel"].ToString() != "0")
            {
                // Levels other than "0" get no odds-setup or tier tables, so PlDiffShow's labels
                // are never needed for them.
                TSetupPl.Visible = false;
                TableA.Visible = false;
                if (Session["TmStop"].ToString() != "play")
                {
                    // If the draw is not in the "play" state, non-zero levels see no list at all,
                    // and processing ends before the connection is opened.
                    glist_table.Visible = false;
                    return;
                }
            }
            // Opened only after the early returns above, so those paths make no database call.
            this.myConnection.Open();
            //----------------股东登入
            if (Session["AdminLevel"].ToString() == "0")
            {
                // Runs on postbacks as well, because rows added at run time are not rebuilt from
                // view state. ButOk_Click looks up the TmPlB…TmPlG labels by ID, so they must
                // exist before the click handler runs. An exception here goes to the catches below
                // and skips the grid fill.
                PlDiffShow();
            }
            //----------------
            if (!this.Page.IsPostBack)
            {
                // Order matters: tmplshow sets every caption's link to "0", and Chip_Money_Get
                // then overwrites only captions that have bets, so a caption with no bets shows
                // "0".
                tmplshow("21");//val参数1：类别编号
                Chip_Money_Get("21");
            }
            // Also closed in the finally; calling Close a second time is harmless.
            this.myConnection.Close();
        }
        catch (System.Data.OleDb.OleDbException err)
        {
            // Single quotes and CRLF in the message are replaced with spaces so they cannot end
            // the single-quoted JavaScript string early.
            Response.Write("<script>alert('提示信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return;
        }
        catch (System.Exception err)
        {
            Response.Write("<script>alert('错误信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return;
        }
        finally
        {
            this.myConnection.Close();
        }
    }
    /// <summary>
    /// This fills each number's link with its bet count and total for the current draw. It returns
    /// false on any error, after showing it in an alert.
    /// </summary>
    private bool Chip_Money_Get(string vtmClassId)
    {
        try
        {
            // ltype and pct must be in the query string. If either is absent, ToString throws and
            // the method alerts and returns false.
            string ltype = Request.QueryString["ltype"].ToString();
            string pct = Request.QueryString["pct"].ToString();
            string SubShow = Session["SubShow"].ToString();

            string mySelectCmd;
            // Produces one summed row per type for the session's draw, company, the given class
            // and class_id prefix.
            mySelectCmd = "SELECT   TmTypeId,sum( Chip_Number) as Chip_Number,sum(tmje) as tmje , TmTypeCaption"
                + "   FROM v_tmwinchipsum WHERE  tmDateNo = ?"
                + " and CoNo= ?"
                + " and tmClassId = ?"
                + "  and class_id like ?"
                + " group by tmDateNo,TmTypeId,TmTypeCaption"
                + "   ORDER BY TmTypeId ";
            OleDbCommand mySelectCommand = new OleDbCommand(mySelectCmd, myConnection);
            // OleDb binds parameters by position, so these AddWithValue calls must stay in the
            // same order as the ? marks; the names are ignored.
            mySelectCommand.Parameters.AddWithValue("tmDateNo", Session["tmwinno"]);
            mySelectCommand.Parameters.AddWithValue("CoNo", Session["CoNo"]);
            mySelectCommand.Parameters.AddWithValue("tmClassId", vtmClassId);
            // The appended "%" makes LIKE a prefix match: a session value "A1" matches class_id
            // "A1" and also "A12".
            mySelectCommand.Parameters.AddWithValue("class_id", Session["class_id"] + "%");
            DataSet myDataSet = new DataSet();
            OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(mySelectCommand);
            myDataAdapter.Fill(myDataSet);
            string AdminLevel = Session["AdminLevel"].ToString();
            // Each summed row is passed to tmjeshow, which writes into the link named "HL" +
            // caption.
            for (int i = 0; i <= myDataSet.Tables[0].Rows.Count - 1; i++) //横向记录遍
            {
                DataRow myRow = myDataSet.Tables[0].Rows[i];
                tmjeshow(AdminLevel, myRow["TmTypeCaption"].ToString(), myRow["tmje"].ToString(), myRow["Chip_Number"].ToString(),
                myRow["TmTypeId"].ToString(), ltype, pct, SubShow);
            }
            myDataSet.Clear();
            myDataSet.Dispose();
            return true;
        }
        catch (System.Data.OleDb.OleDbException err)
        {
            Response.Write("<script>alert('提示信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (System.Exception err)
        {
            Response.Write("<script>alert('错误信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }
    /// <summary>
    /// Builds one row per tmplsetupauto record of class '21' for the company: a name cell, then six
    /// labels for columns B through G. Values are rounded to 3 places in SQL and formatted "0.###",
    /// so 1.500 shows as "1.5" and 2.000 as "2". There is no try block, so a parse failure goes up
    /// to Page_Load's catches, and the connection is closed there by its finally.
    /// </summary>
    private void PlDiffShow()
    {
        string mywhere = "tmClassId ='21'  ";

        OleDbCommand myOleDbCommand = new OleDbCommand("SELECT  SysId, TmClassId, TmClassName,  CoNo,  TmSetupAuto, TmJe,"
    + "Round(TmPlB,3) as TmPlB,Round(TmPlC,3) as TmPlC,Round(TmPlD,3) as TmPlD,Round(TmPlE,3) as TmPlE,Round(TmPlF,3) as TmPlF,Round(TmPlG,3) as TmPlG "
    + " FROM tmplsetupauto where (" + mywhere + ") and CoNo = ?  Order by TmClassId ", myConnection);
        myOleDbCommand.Parameters.AddWithValue("CoNo", Session["CoNo"].ToString());
        // Needs myConnection to be open already; Page_Load opens it just before calling this.
        OleDbDataReader myOleDbDataReader = myOleDbCommand.ExecuteReader();
        int i = 0;
        while (myOleDbDataReader.Read())
        {
            HtmlTableRow htmllinetr = new HtmlTableRow();
            HtmlTableCell cell1 = new HtmlTableCell();

            cell1.Attributes.Add("class", "m_mem_ed");
            cell1.InnerHtml = "" + myOleDbDataReader["TmClassName"].ToString() + "";
            cell1.ID = "TmClassName" + i.ToString();
            htmllinetr.Controls.Add(cell1);

            cell1 = new HtmlTableCell();
            cell1.Align = "right";
            Label TmPlB = new Label();
            // The label ID is "TmPlB" plus the record's tmClassId, for example "TmPlB21".
            // ButOk_Click rebuilds this ID from the posted class number to read the tier offset.
            TmPlB.ID = "TmPlB" + myOleDbDataReader["tmClassId"].ToString();
            TmPlB.Width = 50;
            // decimal.Parse uses the current culture. A NULL column becomes "" and throws
            // FormatException.
            TmPlB.Text = decimal.Parse(myOleDbDataReader["TmPlB"].ToString()).ToString("0.###");
            cell1.Controls.Add(TmPlB);
            htmllinetr.Controls.Add(cell1);

            cell1 = new HtmlTableCell();
            cell1.Align = "right";
            Label TmPlC = new Label();
            TmPlC.ID = "TmPlC" + myOleDbDataReader["tmClassId"].ToString();
            TmPlC.Width = 50;
            TmPlC.Text = decimal.Parse(myOleDbDataReader["TmPlC"].ToString()).ToString("0.###");
            cell1.Controls.Add(TmPlC);
            htmllinetr.Controls.Add(cell1);

            cell1 = new HtmlTableCell();
            cell1.Align = "right";
            Label TmPlD = new Label();
            TmPlD.ID = "TmPlD" + myOleDbDataReader["tmClassId"].ToString();
            TmPlD.Width = 50;
            TmPlD.Text = decimal.Parse(myOleDbDataReader["TmPlD"].ToString()).ToString("0.###");
            cell1.Controls.Add(TmPlD);
            htmllinetr.Controls.Add(cell1);

            cell1 = new HtmlTableCell();
            cell1.Align = "right";
            Label TmPlE = new Label();
            TmPlE.ID = "TmPlE" + myOleDbDataReader["tmClassId"].ToString();
            TmPlE.Width = 50;
            TmPlE.Text = decimal.Parse(myOleDbDataReader["TmPlE"].ToString()).ToString("0.###");
            cell1.Controls.Add(TmPlE);
            htmllinetr.Controls.Add(cell1);

            cell1 = new HtmlTableCell();
            cell1.Align = "right";
            Label TmPlF = new Label();
            TmPlF.ID = "TmPlF" + myOleDbDataReader["tmClassId"].ToString();
            TmPlF.Width = 50;
            TmPlF.Text = decimal.Parse(myOleDbDataReader["TmPlF"].ToString()).ToString("0.###");
            cell1.Controls.Add(TmPlF);
            htmllinetr.Controls.Add(cell1);

            cell1 = new HtmlTableCell();
            cell1.Align = "right";
            Label TmPlG = new Label();
            TmPlG.ID = "TmPlG" + myOleDbDataReader["tmClassId"].ToString();
            TmPlG.Width = 50;
            TmPlG.Text = decimal.Parse(myOleDbDataReader["TmPlG"].ToString()).ToString("0.###");
            cell1.Controls.Add(TmPlG);
            htmllinetr.Controls.Add(cell1);

            htmllinetr.Attributes.Add("class", "m_rig");
            htmllinetr.Attributes.Add("onmousedown", "light_bar(this,'clk')");
            htmllinetr.Attributes.Add("onmouseover", "light_bar(this,'ovr')");
            htmllinetr.Attributes.Add("onmouseout", "light_bar(this,'out')");


            // Inserting at i + 1 keeps the table's existing first row on top and places the
            // records in read order at indexes 1, 2, 3 and so on.
            TableA.Rows.Insert(i + 1, htmllinetr);

            i = i + 1;
        }
        myOleDbDataReader.Close();
    }
    private void tmplshow(string tmClassId)
    {
        OleDbDataReader myOleDbDataReader = null;
        try
        {
            string ltype = Request.QueryString["ltype"].ToString();
            string pct = Request.QueryString["pct"].ToString();
            string SubShow = Session["SubShow"].ToString();

            // Unknown or missing ltype values keep this default, so the switch only narrows the
            // view name to one of seven fixed names.
            string myViewName = "v_tmtype_a";
            switch (ltype)
            {
                case "LA": myViewName = "v_tmtype_a"; break;
                case "LB": myViewName = "v_tmtype_b"; break;
                case "LC": myViewName = "v_tmtype_c"; break;
                case "LD": myViewName = "v_tmtype_d"; break;
                case "LE": myViewName = "v_tmtype_e"; break;
                case "LF": myViewName = "v_tmtype_f"; break;
                case "LG": myViewName = "v_tmtype_g"; break;
                default: break;
            }
            // The view name is spliced into the text, while class id and company are bound by
            // position in the order of the ? marks.
            OleDbCommand myOleDbCommand = new OleDbCommand(" SELECT  TmTypeCaption,tmje,tmNumber,TmTypePl, TmTypePla,  TmTypeId, TmClassId,TmTypeStop   FROM  " + myViewName + " WHERE tmClassId = ?  and  cono = ?  ORDER By TmTypeCaption ", myConnection);
            myOleDbCommand.Parameters.AddWithValue("tmClassId", tmClassId);
            myOleDbCommand.Parameters.AddWithValue("cono", Session["CoNo"]);
            // The step each +/- link passes to the client-side addition function.
            string SelPlValue = "0.05";
            myOleDbDataReader = myOleDbCommand.ExecuteReader();
            string AdminLevel = Session["AdminLevel"].ToString();
            while (myOleDbDataReader.Read())
            {
                // Every caption returned must have an "HL" + caption control on the page. A
                // missing one makes the cast result null, and the loop then stops with an error
                // alert; the finally below still closes the reader.
                HyperLink myHyperLink = (HyperLink)(this.FindControl("HL" + myOleDbDataReader["TmTypeCaption"].ToString()));
                myHyperLink.Text = "0";
                // TmTypePl is shown as "0.###": 8.800 shows as "8.8". A NULL value makes
                // decimal.Parse throw, which stops the loop with an alert.
                plValueBrowse(AdminLevel, myOleDbDataReader["TmTypeCaption"].ToString(), myOleDbDataReader["TmTypeStop"].ToString(), decimal.Parse(myOleDbDataReader["TmTypePl"].ToString()).ToString("0.###"), SelPlValue);
            }
            // The finally closes the reader again; closing a closed reader is harmless.
            myOleDbDataReader.Close();
        }
        catch (System.Data.OleDb.OleDbException err)
        {
            Response.Write("<script>alert('提示信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return;
        }
        catch (System.Exception err)
        {
            Response.Write("<script>alert('错误信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return;
        }
        finally
        {
            if (myOleDbDataReader != null) myOleDbDataReader.Close();
        }
    }
    /// <summary>
    /// Fills the cell "TS" + caption. Level "0" gets a span "Lab" + caption holding the odds, an
    /// input "TxtEditPl" + caption, and up and down links. For example, caption "07" with step
    /// "0.05" yields addition('07',0.05) and addition('07',-0.05). Other levels get the plain
    /// value. A stop flag of "1" swaps the span class to Show_PlStop. A missing TS cell throws
    /// NullReferenceException, which ends in an alert.
    /// </summary>
    private void plValueBrowse(string AdminLevel, string TmCaption, string TmTypeStop, string TmTypePl, string lPlValue)
    {
        try
        {
            HtmlTableCell myTS = (HtmlTableCell)this.FindControl("TS" + TmCaption);
            if (AdminLevel == "0")
            {
                if (TmTypeStop == "1")
                {
                    myTS.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + TmCaption + "\" class=\"Show_PlStop\">" + TmTypePl + "</span></td>"
                        + "<td ><input  id=\"TxtEditPl" + TmCaption + "\" type=\"text\" style=\"WIDTH: 35px\" /></td>"
                        + "<td ><A href=\"javascript:addition('" + TmCaption + "'," + lPlValue + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + TmCaption + "',-" + lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td>"
                        + "</tr></table>";
                }
                else
                {
                    myTS.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + TmCaption + "\" class=\"show_Pl\">" + TmTypePl + "</span></td>"
                    + "<td ><input  id=\"TxtEditPl" + TmCaption + "\" type=\"text\" style=\"WIDTH: 35px\" /></td>"
                    + "<td ><A href=\"javascript:addition('" + TmCaption + "'," + lPlValue + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + TmCaption + "',-" + lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td>"
                    + "</tr></table>";
                }

            }
            else
            {
                // Non-zero levels get no input or links, so they cannot change odds from this
                // cell.
                myTS.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td class=\"show_Pl\">" + TmTypePl + "</td></tr></table>";
            }

        }
        catch (System.Data.OleDb.OleDbException err)
        {
            Response.Write("<script>alert('提示信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return;
        }
        catch (System.Exception err)
        {
            Response.Write("<script>alert('错误信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return;
        }
    }
    /// <summary>
    /// Sets the link "HL" + caption from the summed values. pct "1" shows the count, "2" shows the
    /// total, and "0" or any other value shows count/total, so 3 bets totalling 150 read "3/150".
    /// </summary>
    private void tmjeshow(string AdminLevel, string TmCaption, string vtmje, string vtmNumber, string vTmTypeId, string ltype, string lpct, string lSubShow)
    {
        try
        {
            HyperLink tmjeHL = (HyperLink)(this.FindControl("HL" + TmCaption));

            switch (lpct)
            {
                case "0":
                    tmjeHL.Text = vtmNumber + "/" + vtmje;
                    break;
                case "1":
                    tmjeHL.Text = vtmNumber;
                    break;
                case "2":
                    tmjeHL.Text = vtmje;
                    break;
                default:
                    tmjeHL.Text = vtmNumber + "/" + vtmje;
                    break;
            }
            // With SubShow "1", links are emptied for every level except "0". Otherwise the link
            // opens ztoday_chip.aspx for this type and ltype.
            if ((lSubShow == "1") && (AdminLevel != "0"))//控制翻盘
            {
                tmjeHL.NavigateUrl = "";
            }
            else
            {
                tmjeHL.NavigateUrl = "ztoday_chip.aspx?TmTypeId=" + vTmTypeId + "&ltype=" + ltype;
            }
        }
        catch (System.Data.OleDb.OleDbException err)
        {
            Response.Write("<script>alert('提示信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return;
        }
        catch (System.Exception err)
        {
            Response.Write("<script>alert('错误信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return;
        }
    }
    /// <summary>
    /// WagerTxt holds records separated by '#', each "class@caption$value;caption$value;". For
    /// "AA@05$A;12$9.5;#", splitting gives the record and an empty trailing entry, which is
    /// skipped. "AA" becomes class "01", caption "05" gets "A" and caption "12" gets "9.5". A
    /// record without "@" or "$" makes IndexOf return -1 and Substring throw, which ends the batch
    /// with an alert. Updates already executed stay written.
    /// </summary>
    protected void ButOk_Click(object sender, System.EventArgs e)
    {
        try
        {
            //----------------dls或gd或zd登入
            if (Session["AdminLevel"].ToString() != "0")
            {
                // Only level "0" may save; other levels return without any message.
                return;
            }
            string AdminLevel = Session["AdminLevel"].ToString();
            string[] linedata = new string[0];
            string[] numberdata = new string[0];
            string alldata = WagerTxt.Value;
            linedata = alldata.Split('#');
            string ClassNo = "";
            string CaptionPls = "";
            string xCaption = "";
            string xCaptionPl = "";

            string lPlAValue = "";
            string lPlBValue = "";
            string lPlCValue = "";
            string lPlDValue = "";
            string lPlEValue = "";
            string lPlFValue = "";
            string lPlGValue = "";

            // One connection is opened for the whole batch and shared by every TmplUpdate call. A
            // failed update is reported by TmplUpdate, the others still run, and the batch is then
            // not reported as complete.
            bool lSaved = true;
            // The click event runs after Page_Load has closed the connection, so it is reopened
            // here for the batch.
            this.myConnection.Open();
            string ltype = Request.QueryString["ltype"].ToString();

            foreach (string linevalue in linedata)
            {
                if (linevalue != "")
                {
                    ClassNo = linevalue.Substring(0, linevalue.IndexOf("@"));
                    if (ClassNo == "AA")
                    {
                        ClassNo = "01";
                    }
                    Label myTmPlEditA;
                    // Checked means every tier is written: lPlAValue "0" tells TmplUpdate to take
                    // the all-tier path. The B–G offsets come from PlDiffShow's labels for this
                    // class. A class with no such label makes FindControl return null, and .Text
                    // then throws.
                    if (ButPlValue.Checked)
                    {
                        // When unchecked, lPlAValue stays "", and TmplUpdate writes only the
                        // single column chosen by ltype.
                        lPlAValue = "0";
                        myTmPlEditA = (Label)this.FindControl("TmPlB" + ClassNo); lPlBValue = myTmPlEditA.Text;
                        myTmPlEditA = (Label)this.FindControl("TmPlC" + ClassNo); lPlCValue = myTmPlEditA.Text;
                        myTmPlEditA = (Label)this.FindControl("TmPlD" + ClassNo); lPlDValue = myTmPlEditA.Text;
                        myTmPlEditA = (Label)this.FindControl("TmPlE" + ClassNo); lPlEValue = myTmPlEditA.Text;
                        myTmPlEditA = (Label)this.FindControl("TmPlF" + ClassNo); lPlFValue = myTmPlEditA.Text;
                        myTmPlEditA = (Label)this.FindControl("TmPlG" + ClassNo); lPlGValue = myTmPlEditA.Text;
                    }

                    CaptionPls = linevalue.Substring(linevalue.IndexOf("@") + 1);
                    numberdata = CaptionPls.Split(';');
                    foreach (string numbervalue in numberdata)
                    {
                        if (numbervalue != "")
                        {
                            xCaption = numbervalue.Substring(0, numbervalue.IndexOf("$"));
                            xCaptionPl = numbervalue.Substring(numbervalue.IndexOf("$") + 1);
                            // &= on bools is not short-circuiting, so TmplUpdate runs for every
                            // caption even after an earlier one returned false.
                            lSaved &= TmplUpdate(AdminLevel, ClassNo, xCaption, ltype, xCaptionPl, lPlAValue, lPlBValue, lPlCValue, lPlDValue, lPlEValue, lPlFValue, lPlGValue);
                        }
                    }
                }
            }
            this.myConnection.Close();
            if (lSaved)
            {
                // Shown only when every TmplUpdate returned true. A failed update has already
                // shown its own alert.
                Response.Write("<script>alert('提示信息！赔率提交完成！')</script>");
            }
        }

        catch (System.Data.OleDb.OleDbException err)
        {
            Response.Write("<script>alert('提示信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return;
        }
        catch (System.Exception err)
        {
            Response.Write("<script>alert('错误信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return;
        }
        finally
        {
            this.myConnection.Close();
        }
    }
    /// <summary>
    /// 检查赔率文本是否为数值
    /// </summary>
    private static bool IsPlNumber(string value)
    {
        // Accepts an optional leading sign, a decimal point and surrounding spaces in invariant
        // culture. " -0.5 " passes; "1,000", "1e2" and "" fail.
        decimal number;
        return decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out number);
    }
    /// <summary>
    /// 更新线赔率
    /// </summary>
    /// <param name="tmClassId">类别编号</param>
    /// <param name="TmCaption">特码线名称</param>
    private bool TmplUpdate(string AdminLevel, string tmClassId, string TmCaption, string vTmType, string TmPl, string lPlAValue, string lPlBValue, string lPlCValue, string lPlDValue, string lPlEValue, string lPlFValue, string lPlGValue)
    {
        // Returns true after any executed UPDATE, including one that matched no rows. It returns
        // false after showing an alert when the SQL text cannot be built or the update fails.
        try
        {
            string myUpdateSql;
            // UpdateColumn and mySetList stay at their defaults for an unknown ltype. In that case
            // the single-column path writes TmTypePl, while the all-tier path has an empty SET
            // list.
            string UpdateColumn = "TmTypePl";
            string mySetList = "";
            switch (vTmType)
            {
                case "LA": UpdateColumn = "TmTypePl";
                    // The LA path stores the entered value as the base column and adds each offset
                    // for the other tiers. With value 40, B offset 1 and C offset 2, TmTypePl is
                    // 40, _b is 41 and _c is 42.
                    mySetList = @"TmTypePl =" + TmPl + @",TmTypePl_b =" + TmPl + @"+(" + lPlBValue + @"),TmTypePl_c =" + TmPl + @"+(" + lPlCValue + @"),TmTypePl_d =" + TmPl +
                           "+(" + lPlDValue + @"),TmTypePl_e =" + TmPl + @"+(" + lPlEValue + @"),TmTypePl_f =" + TmPl + @"+(" + lPlFValue + @"),TmTypePl_g =" + TmPl + @"+(" + lPlGValue + @") ";
                    break;
                case "LB": UpdateColumn = "TmTypePl_b";
                    // The LB–LG paths treat the entered value as that tier's odds and shift the
                    // other tiers by their offset minus this tier's offset. With LB, value 40, B 1
                    // and C 2: TmTypePl = 40-(1) = 39, _b = 40+(1-1) = 40 and _c = 40+(2-1) = 41.
                    mySetList = @"TmTypePl =" + TmPl + @"-(" + lPlBValue + @"),TmTypePl_b =" + TmPl +
                    "+(" + lPlBValue + @"-" + lPlBValue + @"),TmTypePl_c =" + TmPl + @"+(" + lPlCValue + @"-" + lPlBValue +
                    "),TmTypePl_d =" + TmPl + @"+(" + lPlDValue + @"-" + lPlBValue + @"),TmTypePl_E =" + TmPl + @"+(" + lPlEValue +
                    "-" + lPlBValue + @"),TmTypePl_F =" + TmPl + @"+(" + lPlFValue + @"-" + lPlBValue + @"),TmTypePl_G =" + TmPl +
                    "+(" + lPlGValue + @"-" + lPlBValue + @") ";
                    break;
                case "LC": UpdateColumn = "TmTypePl_c";
                    mySetList = @"TmTypePl =" + TmPl + @"-(" + lPlCValue + @"),TmTypePl_b =" + TmPl +
                    "+(" + lPlBValue + @"-" + lPlCValue + @"),TmTypePl_c =" + TmPl + @"+(" + lPlCValue + @"-" + lPlCValue +
                    "),TmTypePl_d =" + TmPl + @"+(" + lPlDValue + @"-" + lPlCValue + @"),TmTypePl_E =" + TmPl + @"+(" + lPlEValue +
                    "-" + lPlCValue + @"),TmTypePl_F =" + TmPl + @"+(" + lPlFValue + @"-" + lPlCValue + @"),TmTypePl_G =" + TmPl +
                    "+(" + lPlGValue + @"-" + lPlCValue + @") ";
                    break;
                case "LD": UpdateColumn = "TmTypePl_d";
                    mySetList = @"TmTypePl =" + TmPl + @"-(" + lPlDValue + @"),TmTypePl_b =" + TmPl +
                    "+(" + lPlBValue + @"-" + lPlDValue + @"),TmTypePl_c =" + TmPl + @"+(" + lPlCValue + @"-" + lPlDValue +
                    "),TmTypePl_d =" + TmPl + @"+(" + lPlDValue + @"-" + lPlDValue + @"),TmTypePl_E =" + TmPl + @"+(" + lPlEValue +
                    "-" + lPlDValue + @"),TmTypePl_F =" + TmPl + @"+(" + lPlFValue + @"-" + lPlDValue + @"),TmTypePl_G =" + TmPl +
                    "+(" + lPlGValue + @"-" + lPlDValue + @") ";
                    break;
                case "LE": UpdateColumn = "TmTypePl_E";
                    mySetList = @"TmTypePl =" + TmPl + @"-(" + lPlEValue + @"),TmTypePl_b =" + TmPl +
                    "+(" + lPlBValue + @"-" + lPlEValue + @"),TmTypePl_c =" + TmPl + @"+(" + lPlCValue + @"-" + lPlEValue +
                    "),TmTypePl_d =" + TmPl + @"+(" + lPlDValue + @"-" + lPlEValue + @"),TmTypePl_E =" + TmPl + @"+(" + lPlEValue +
                    "-" + lPlEValue + @"),TmTypePl_F =" + TmPl + @"+(" + lPlFValue + @"-" + lPlEValue + @"),TmTypePl_G =" + TmPl +
                    "+(" + lPlGValue + @"-" + lPlEValue + @") ";
                    break;
                case "LF": UpdateColumn = "TmTypePl_F";
                    mySetList = @"TmTypePl =" + TmPl + @"-(" + lPlFValue + @"),TmTypePl_b =" + TmPl +
                    "+(" + lPlBValue + @"-" + lPlFValue + @"),TmTypePl_c =" + TmPl + @"+(" + lPlCValue + @"-" + lPlFValue +
                    "),TmTypePl_d =" + TmPl + @"+(" + lPlDValue + @"-" + lPlFValue + @"),TmTypePl_E =" + TmPl + @"+(" + lPlEValue +
                    "-" + lPlFValue + @"),TmTypePl_F =" + TmPl + @"+(" + lPlFValue + @"-" + lPlFValue + @"),TmTypePl_G =" + TmPl +
                    "+(" + lPlGValue + @"-" + lPlFValue + @") ";
                    break;
                case "LG": UpdateColumn = "TmTypePl_G";
                    mySetList = @"TmTypePl =" + TmPl + @"-(" + lPlGValue + @"),TmTypePl_b =" + TmPl +
                    "+(" + lPlBValue + @"-" + lPlGValue + @"),TmTypePl_c =" + TmPl + @"+(" + lPlCValue + @"-" + lPlGValue +
                    "),TmTypePl_d =" + TmPl + @"+(" + lPlDValue + @"-" + lPlGValue + @"),TmTypePl_E =" + TmPl + @"+(" + lPlEValue +
                    "-" + lPlGValue + @"),TmTypePl_F =" + TmPl + @"+(" + lPlFValue + @"-" + lPlGValue + @"),TmTypePl_G =" + TmPl +
                    "+(" + lPlGValue + @"-" + lPlGValue + @") ";
                    break;
                default:
                    break;
            }
            string lTmTypeStop = "0";
            // A leading "A" or "B" (either case) sets or clears the seven stop flags without
            // touching odds, and the rest of the text is used only for redisplay. An empty TmPl
            // makes Substring throw, which returns false.
            switch (TmPl.Substring(0, 1).ToUpper())
            {
                case "A":
                    myUpdateSql = "update tmtype  set TmTypeStop = 1,TmTypeStop_B = 1,TmTypeStop_C = 1,TmTypeStop_D = 1, TmTypeStop_E = 1,TmTypeStop_F = 1,TmTypeStop_G = 1  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    lTmTypeStop = "1";
                    TmPl = TmPl.Substring(1);
                    break;
                case "B":
                    myUpdateSql = "update tmtype  set TmTypeStop = 0,TmTypeStop_B = 0,TmTypeStop_C = 0,TmTypeStop_D = 0, TmTypeStop_E = 0,TmTypeStop_F = 0,TmTypeStop_G = 0  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    lTmTypeStop = "0";
                    TmPl = TmPl.Substring(1);
                    break;
                default:
                    if (lPlAValue == "0")
                    {
                        // Every value is checked before the SQL is built because these strings are
                        // concatenated into the statement text, not bound as parameters.
                        if (!IsPlNumber(TmPl) || !IsPlNumber(lPlBValue) || !IsPlNumber(lPlCValue) || !IsPlNumber(lPlDValue)
                            || !IsPlNumber(lPlEValue) || !IsPlNumber(lPlFValue) || !IsPlNumber(lPlGValue))
                        {
                            throw new FormatException("赔率数值无效");
                        }
                        myUpdateSql = "update tmtype  set " + mySetList + " where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    }
                    else
                    {
                        if (!IsPlNumber(TmPl))
                        {
                            throw new FormatException("赔率数值无效");
                        }
                        // Writes only the column for the current ltype, or TmTypePl for an unknown
                        // ltype.
                        myUpdateSql = "update tmtype  set " + UpdateColumn + " =" + TmPl + "  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    }
                    break;
            }

            // Runs on the connection that ButOk_Click opened. The three bound values fill the ?
            // marks in order: caption, class, company.
            OleDbCommand myUpdateCommand = new OleDbCommand(myUpdateSql, myConnection);
            myUpdateCommand.Parameters.AddWithValue("TmTypeCaption", TmCaption);
            myUpdateCommand.Parameters.AddWithValue("tmClassId", tmClassId);
            myUpdateCommand.Parameters.AddWithValue("cono", Session["CoNo"]);
            if (myUpdateCommand.ExecuteNonQuery() > 0)
            {
                string SelPlValue = "0.05";
                // Redraws the cell only when a row changed. It shows the raw TmPl text, not the
                // "0.###" form, and numeric updates pass stop flag "0".
                plValueBrowse(AdminLevel, TmCaption, lTmTypeStop, TmPl, SelPlValue);
            }
            return true;
        }
        catch (System.Data.OleDb.OleDbException err)
        {
            Response.Write("<script>alert('提示信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (System.Exception err)
        {
            Response.Write("<script>alert('错误信息！ " + err.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }
}
