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
    OleDbConnection myConnection;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
            SystemItemClass webitem = new SystemItemClass(Application["TimeZone"].ToString());
            webitem.SqlConn = Application["MySqlConn"].ToString();
            if (webitem.Manage_Login_Verification(this.Page, Application["ManageLogoutUrl"].ToString()) == false)
            {
                return;
            }
            LabNowDate.Text = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("MM-dd HH:mm");             
            Labtmwinno.InnerHtml = Session["tmwinName"].ToString();
            DateTime ldr = DateTime.Parse(Session["tmwindate"].ToString());
            Labtmwindate.InnerHtml = ldr.ToString("MM-dd") + "<br>" + ldr.ToString("HH:mm");
            // Lower admins see neither the odds controls nor the spread table. When the period is
            // not in "play" they see no item grid either, and no database work is done.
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
            // Opened only after the login and level checks, and kept open for every query below.
            // PlDiffShow runs on every request, postbacks too, so ButOk_Click can read its labels.
            myConnection.Open();
            if (Session["AdminLevel"].ToString() == "0")
            {
                PlDiffShow();
            }
            // Odds and totals are loaded only on first display. On postback the cells keep view
            // state, and those changed by ButOk_Click are redrawn there.
            if (Page.IsPostBack == false)
            {                
                // tmplshow must run before Chip_Money_Get for the same class. It resets each link
                // to "0", and Chip_Money_Get then overwrites only the items that have bets.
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
            string lltype = Request.QueryString["ltype"].ToString();
            string lpct = Request.QueryString["pct"].ToString();
            string lSubShow = Session["SubShow"].ToString();
            ClsDataManage ClsDataManage = new ClsDataManage(Application["TimeZone"].ToString());
            ClsDataManage.SetMyConnection = myConnection;
            // Session values and vtmClassId are spliced directly into this text. tmwinno is
            // unquoted, so it has to be numeric.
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
            ClsDataManage.GetDataSet(this.Page, ref MySet, SqlCmd);

            string AdminLevel = Session["AdminLevel"].ToString();
            for (int iRow = 0; iRow < MySet.Tables[0].Rows.Count; iRow++)
            {
                int Row = iRow;
                DataRow MyRow = MySet.Tables[0].Rows[Row];
                tmjeshow(AdminLevel, MyRow["TmTypeCaption"].ToString(), MyRow["tmje"].ToString(), MyRow["Chip_Number"].ToString(), MyRow["TmTypeId"].ToString(), lltype, lpct, lSubShow);                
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
    /// Shows the current odds for one class from the tier view chosen by ltype. An unknown or
    /// missing ltype falls back to tier A.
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
            OleDbCommand iRecordSet = new OleDbCommand("SELECT  TmTypeCaption,tmje,tmNumber,TmTypePl, TmTypePla,  TmTypeId, TmClassId,TmTypeStop " +
                 "  FROM  " + TableName + " " +
                 " WHERE tmClassId =?" +
                 "  and  cono =?" +
                 "  ORDER By TmTypeCaption ", myConnection);
            iRecordSet.Parameters.AddWithValue("@tmClassId", tmClassId);
            iRecordSet.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));

            string lPlValue="0.01";
            // Classes shown here are 16, 17, 18 and 35, so this branch never fires from Page_Load
            // and the step is always 0.01.
            if (tmClassId == "05")
            {
                lPlValue = "0.1";
            }
            iReader = iRecordSet.ExecuteReader();
            string AdminLevel = Session["AdminLevel"].ToString();
            while (iReader.Read())
            {
                // Every item caption must match an HL control on the page. If one is missing, the
                // null throws and the rest of the class is not shown.
                HyperLink tmNumber = (HyperLink)this.FindControl("HL" + iReader["TmTypeCaption"].ToString());
                tmNumber.Text = "0";
                // "0.###" drops trailing zeros, so 1.950 shows as 1.95. A non-numeric stored value
                // throws.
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
            if (iReader != null) iReader.Close();
        }
    }
    /// <summary>
    /// Builds one row per class holding the rounded per-tier offsets. The labels get IDs of the
    /// form TmPlB16 so the update handler can find them.
    /// </summary>
    private void PlDiffShow()
    {
        string strSQLType = "tmClassId ='16' or tmClassId ='17' or tmClassId ='18' or tmClassId ='35' ";
        OleDbCommand iRecordSet = new OleDbCommand("SELECT " +
                      " SysId, TmClassId, TmClassName,  CoNo, " +
                      " TmSetupAuto, TmJe,Round(TmPlB,3) as TmPlB,Round(TmPlC,3) as TmPlC,Round(TmPlD,3) as TmPlD,Round(TmPlE,3) as TmPlE,Round(TmPlF,3) as TmPlF,Round(TmPlG,3) as TmPlG " +
                      " FROM tmplsetupauto where ("+strSQLType+") and CoNo = ?  Order by TmClassId ", myConnection);
        iRecordSet.Parameters.AddWithValue("@CoNo", Session["CoNo"].ToString());
        OleDbDataReader iReader = iRecordSet.ExecuteReader();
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
            iRow.Attributes.Add("onmousedown", "light_bar(this,'clk')");
            iRow.Attributes.Add("onmouseover", "light_bar(this,'ovr')");
            iRow.Attributes.Add("onmouseout", "light_bar(this,'out')");
            // Rows are inserted after the header row so the table keeps its title at the top.
            TableA.Rows.Insert(tRow+1, iRow);// +1 为了排除最上面的菜单

            tRow++;
        }
        iReader.Close();
    }
    /// <summary>
    /// Redraws one item's odds cell. Admins get the edit box and +/- buttons that call
    /// addition(caption, ±step); others get plain text. Stop "1" changes only the CSS class.
    /// </summary>
    private void plValueBrowse( string AdminLevel ,string TmCaption, string TmTypeStop, string TmTypePl,string lPlValue )
    {
        try
        {
            HtmlTableCell iTmPlCell = (HtmlTableCell)this.FindControl("TS" + TmCaption);
            string lCaptionAttr = HttpUtility.HtmlAttributeEncode(TmCaption);
            // The caption ends up in a JS string inside an href attribute. JavaScript encoding
            // keeps it a string, and "%" is escaped because the browser URL-decodes javascript:
            // links. The HTML encoding protects the attribute.
            string lCaptionJs = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(TmCaption).Replace("%", "\\u0025"));
            string lPlText = HttpUtility.HtmlEncode(TmTypePl);
            if (AdminLevel == "0")
            {
                if (TmTypeStop == "1")
                {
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
    private void tmjeshow(string AdminLevel, string TmCaption, string vtmje, string vtmNumber, string vTmTypeId,string ltype, string lpct, string lSubShow)
    {
        try
        {
            HyperLink tmNumber = (HyperLink)this.FindControl("HL" + TmCaption);
            // pct chooses the display: 1 shows the count only, 2 shows the stake only, and
            // anything else shows count/stake.
            switch (lpct)
            {
                case "0": tmNumber.Text = vtmNumber + "/" + vtmje; break;
                case "1": tmNumber.Text = vtmNumber; break;
                case "2": tmNumber.Text = vtmje; break;
                default: tmNumber.Text = vtmNumber + "/" + vtmje; break;
            }
            // When SubShow is "1", lower admins may not drill into the bet list, so the link is
            // removed.
            if (lSubShow == "1" && AdminLevel != "0")
            {
                tmNumber.NavigateUrl = "";
            }
            else
            {
                tmNumber.NavigateUrl = "ztoday_chip.aspx?TmTypeId=" + vTmTypeId + "&ltype=" + ltype;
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
    protected void ButOk_Click(object sender, EventArgs e)
    {
        try
        {
            // Only level-0 admins may change odds. This check is repeated here because a postback
            // can reach the handler without passing through the page's own display checks.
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
            // WagerTxt is a client-built string of the form
            // class@caption$odds;caption$odds#class@... Empty segments from doubled or trailing
            // separators are skipped. A segment with no "@" or "$" throws, and the whole
            // submission stops at that point.
            laWagerList1 = lWagerTxt.Split(char.Parse("#"));
            // The connection is opened once and shared by every TmplUpdate call. It is closed
            // whatever happens.
            bool lSaved = true;
            myConnection.Open();
            string ltype = Request.QueryString["ltype"].ToString();
            foreach (var sWage in laWagerList1)
            {
                if (sWage != "")
                {
                    ltmClassId = sWage.Substring(0, sWage.IndexOf("@"));
                    if (ltmClassId == "AA")
                    {
                        ltmClassId = "01";
                    }
                    Label TxtTmPlValue = new Label();
                    // When the box is ticked, the tier offsets come from the labels that
                    // PlDiffShow built for this request. FindControl then returns null for a class
                    // with no tmplsetupauto row, and the null reference aborts the loop.
                    if (ButPlValue.Checked == true)
                    {
                        lPlAValue = "0";
                        TxtTmPlValue = (Label)this.FindControl("TmPlB" + ltmClassId);
                        lPlBValue = TxtTmPlValue.Text;
                        TxtTmPlValue = (Label)this.FindControl("TmPlC" + ltmClassId);
                        lPlCValue = TxtTmPlValue.Text;
                        TxtTmPlValue = (Label)this.FindControl("TmPlD" + ltmClassId);
                        lPlDValue = TxtTmPlValue.Text;
                        TxtTmPlValue = (Label)this.FindControl("TmPlE" + ltmClassId);
                        lPlEValue = TxtTmPlValue.Text;
                        TxtTmPlValue = (Label)this.FindControl("TmPlF" + ltmClassId);
                        lPlFValue = TxtTmPlValue.Text;
                        TxtTmPlValue = (Label)this.FindControl("TmPlG" + ltmClassId);
                        lPlGValue = TxtTmPlValue.Text;
                    }
                    laWagerTxt = sWage.Substring(sWage.IndexOf("@") + 1);
                    laWagerList2 = laWagerTxt.Split(char.Parse(";"));
                    foreach (string sWage2 in laWagerList2)
                    {
                        if (sWage2 != "")
                        {
                            lTxtTmCaption = sWage2.Substring(0, sWage2.IndexOf("$"));
                            lTxtTmTypePl = sWage2.Substring(sWage2.IndexOf("$") + 1);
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
    /// Accepts only whitespace, a sign and a decimal point, read with invariant culture, so "1.5"
    /// passes while "1,5", "1e3" and "" fail. This gate decides whether a value may be pasted into
    /// SQL text.
    /// </summary>
    private static bool IsSqlNumber(string value)
    {
        decimal number;
        return decimal.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number);
    }
    /// <summary>
    /// Writes one odds value for one item of one game class. The SQL it builds depends on the
    /// prefix of TmPl and on whether tier offsets were supplied. Returns false only when an
    /// exception was caught. A statement that matched no row counts as success and leaves the cell
    /// untouched.
    /// </summary>
    private bool TmplUpdate(string AdminLevel, string tmClassId, string TmCaption, string vTmType, string TmPl, string lPlAValue, string lPlBValue, string lPlCValue, string lPlDValue, string lPlEValue, string lPlFValue, string lPlGValue)
    {
        try
        {
            string ltmPLTableCellName = "TmTypePl";
            string tTmPlSQL = "";
            string lTmpPl = "";
            lTmpPl = TmPl;
            // vTmType names the tier the entered odds belong to. LA writes the base column
            // TmTypePl and derives every other tier as base plus its offset. For any other tier,
            // the base becomes the entered value minus that tier's offset, and each tier X becomes
            // entered + (offsetX - offsetOwn). Example: LC with entered 40, offset B 1 and offset
            // C 2 gives base 38, B 39 and C 40.
            switch (vTmType)
            {
                case "LA": ltmPLTableCellName = "TmTypePl"; tTmPlSQL = "TmTypePl =" + lTmpPl + ",TmTypePl_b =" + lTmpPl + "+(" + lPlBValue + "),TmTypePl_c =" + lTmpPl + "+(" + lPlCValue + "),TmTypePl_d =" + lTmpPl + "+(" + lPlDValue + "),TmTypePl_e =" + lTmpPl + "+(" + lPlEValue + "),TmTypePl_f =" + lTmpPl + "+(" + lPlFValue + "),TmTypePl_g =" + lTmpPl + "+(" + lPlGValue + ") "; break;
                // The offsets are pasted into the SQL text as they stand. They are never
                // parameters, so line 433 has to vet every one of them before this text can be
                // used.
                case "LB": ltmPLTableCellName = "TmTypePl_b"; tTmPlSQL = "TmTypePl =" + lTmpPl + "-(" + lPlBValue + "),TmTypePl_b =" + lTmpPl + "+(" + lPlBValue + "-" + lPlBValue + "),TmTypePl_c =" + lTmpPl + "+(" + lPlCValue + "-" + lPlBValue + "),TmTypePl_d =" + lTmpPl + "+(" + lPlDValue + "-" + lPlBValue + "),TmTypePl_E =" + lTmpPl + "+(" + lPlEValue + "-" + lPlBValue + "),TmTypePl_F =" + lTmpPl + "+(" + lPlFValue + "-" + lPlBValue + "),TmTypePl_G =" + lTmpPl + "+(" + lPlGValue + "-" + lPlBValue + ") "; break;
                case "LC": ltmPLTableCellName = "TmTypePl_c"; tTmPlSQL = "TmTypePl =" + lTmpPl + "-(" + lPlCValue + "),TmTypePl_b =" + lTmpPl + "+(" + lPlBValue + "-" + lPlCValue + "),TmTypePl_c =" + lTmpPl + "+(" + lPlCValue + "-" + lPlCValue + "),TmTypePl_d =" + lTmpPl + "+(" + lPlDValue + "-" + lPlCValue + "),TmTypePl_E =" + lTmpPl + "+(" + lPlEValue + "-" + lPlCValue + "),TmTypePl_F =" + lTmpPl + "+(" + lPlFValue + "-" + lPlCValue + "),TmTypePl_G =" + lTmpPl + "+(" + lPlGValue + "-" + lPlCValue + ") "; break;
                case "LD": ltmPLTableCellName = "TmTypePl_d"; tTmPlSQL = "TmTypePl =" + lTmpPl + "-(" + lPlDValue + "),TmTypePl_b =" + lTmpPl + "+(" + lPlBValue + "-" + lPlDValue + "),TmTypePl_c =" + lTmpPl + "+(" + lPlCValue + "-" + lPlDValue + "),TmTypePl_d =" + lTmpPl + "+(" + lPlDValue + "-" + lPlDValue + "),TmTypePl_E =" + lTmpPl + "+(" + lPlEValue + "-" + lPlDValue + "),TmTypePl_F =" + lTmpPl + "+(" + lPlFValue + "-" + lPlDValue + "),TmTypePl_G =" + lTmpPl + "+(" + lPlGValue + "-" + lPlDValue + ") "; break;
                case "LE": ltmPLTableCellName = "TmTypePl_E"; tTmPlSQL = "TmTypePl =" + lTmpPl + "-(" + lPlEValue + "),TmTypePl_b =" + lTmpPl + "+(" + lPlBValue + "-" + lPlEValue + "),TmTypePl_c =" + lTmpPl + "+(" + lPlCValue + "-" + lPlEValue + "),TmTypePl_d =" + lTmpPl + "+(" + lPlDValue + "-" + lPlEValue + "),TmTypePl_E =" + lTmpPl + "+(" + lPlEValue + "-" + lPlEValue + "),TmTypePl_F =" + lTmpPl + "+(" + lPlFValue + "-" + lPlEValue + "),TmTypePl_G =" + lTmpPl + "+(" + lPlGValue + "-" + lPlEValue + ") "; break;
                case "LF": ltmPLTableCellName = "TmTypePl_F"; tTmPlSQL = "TmTypePl =" + lTmpPl + "-(" + lPlFValue + "),TmTypePl_b =" + lTmpPl + "+(" + lPlBValue + "-" + lPlFValue + "),TmTypePl_c =" + lTmpPl + "+(" + lPlCValue + "-" + lPlFValue + "),TmTypePl_d =" + lTmpPl + "+(" + lPlDValue + "-" + lPlFValue + "),TmTypePl_E =" + lTmpPl + "+(" + lPlEValue + "-" + lPlFValue + "),TmTypePl_F =" + lTmpPl + "+(" + lPlFValue + "-" + lPlFValue + "),TmTypePl_G =" + lTmpPl + "+(" + lPlGValue + "-" + lPlFValue + ") "; break;
                case "LG": ltmPLTableCellName = "TmTypePl_G"; tTmPlSQL = "TmTypePl =" + lTmpPl + "-(" + lPlGValue + "),TmTypePl_b =" + lTmpPl + "+(" + lPlBValue + "-" + lPlGValue + "),TmTypePl_c =" + lTmpPl + "+(" + lPlCValue + "-" + lPlGValue + "),TmTypePl_d =" + lTmpPl + "+(" + lPlDValue + "-" + lPlGValue + "),TmTypePl_E =" + lTmpPl + "+(" + lPlEValue + "-" + lPlGValue + "),TmTypePl_F =" + lTmpPl + "+(" + lPlFValue + "-" + lPlGValue + "),TmTypePl_G =" + lTmpPl + "+(" + lPlGValue + "-" + lPlGValue + ") "; break;
            }
            string ltmSQL = "";
            string ltmslStop = "0";
            // A leading "A" suspends the item in every tier and a leading "B" resumes it; the rest
            // of the string is then kept only for redisplay. Any other first character means a new
            // odds value. An empty TmPl throws here and ends in the error alert.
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
                    // "0" is placed in lPlAValue only when the bulk-spread checkbox is ticked. In
                    // that case all seven columns are rewritten together, and only if the odds and
                    // all six offsets parse as plain decimals.
                    if (lPlAValue == "0")
                    {
                        if (IsSqlNumber(lTmpPl) && IsSqlNumber(lPlBValue) && IsSqlNumber(lPlCValue) && IsSqlNumber(lPlDValue) && IsSqlNumber(lPlEValue) && IsSqlNumber(lPlFValue) && IsSqlNumber(lPlGValue))
                        {
                            ltmSQL = "update tmtype  set " + tTmPlSQL + " where TmTypeCaption  = ?" +
                                " and tmClassId =?" +
                                " and  cono =?";
                        }
                    }
                    else
                    {
                        // Without the spread, only the column for the current tier is set, and the
                        // other tiers keep their values.
                        if (IsSqlNumber(lTmpPl))
                        {
                            ltmSQL = "update tmtype  set " + ltmPLTableCellName + " =" + lTmpPl + "  where TmTypeCaption  = ?" +
                                " and tmClassId =?" +
                                  " and  cono =?";
                        }
                    }
                    break;
            }

            // If none of the branches built SQL, for example because a value failed IsSqlNumber,
            // the command text stays empty. Executing it then throws, and the user sees the error
            // alert for that item. Items already sent earlier in the loop stay committed.
            OleDbCommand iRecordSet = new OleDbCommand(ltmSQL, myConnection);
            // OleDb binds placeholders by position, not by name. These three must stay in the same
            // order as the ? marks: caption, class, company.
            iRecordSet.Parameters.AddWithValue("@TmTypeCaption", TmCaption);
            iRecordSet.Parameters.AddWithValue("@tmClassId", tmClassId);
            iRecordSet.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));
                 
            if (iRecordSet.ExecuteNonQuery() > 0)
            {
                // The step value feeds the +/- buttons on the redrawn cell. This test is on "15",
                // while tmplshow tests "05".
                string lPlValue="0.01";
                if (tmClassId == "15")
                {
                    lPlValue = "0.1";
                }

                // The cell is redrawn from the value the user submitted, not re-read from the
                // database. In the spread case it therefore shows the entered odds even when the
                // base column got a different value.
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
