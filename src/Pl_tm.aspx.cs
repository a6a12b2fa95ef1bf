/*
 * Shows the odds and bet totals of the current draw in session as a grid of per-item cells, and
 * lets users whose AdminLevel is "0" edit the odds. Page_Load checks the login, fills the header
 * from session values and, for level "0", builds the offset table through PlDiffShow; on first
 * load tmplshow writes the odds cells for several class ids and Chip_Money_Get overwrites each
 * item's link with its bet count and amount. Every helper runs queries on the shared myConnection
 * field, which Page_Load and ButOk_Click open and close. ButOk_Click splits the hidden WagerTxt
 * value into class, caption and value parts and sends each one to TmplUpdate, which updates tmtype
 * and redraws the cell through plValueBrowse. Controls are found by naming convention: "HL", "TS"
 * or "Cont_" plus a caption or value, and "TmPlB" to "TmPlG" plus a class id.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;

public partial class adminZ_MWebLh_PlTm : System.Web.UI.Page
{
    /// <summary>
    /// One connection per request, created in Page_Load and reused by every helper and by
    /// ButOk_Click, since Page_Load runs before the click handler on a postback.
    /// </summary>
    private OleDbConnection myConnection;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            // Created before the login check because the finally block calls Close on this field,
            // so it must exist before any early return.
            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
            SystemItemClass sic = new SystemItemClass(Application["TimeZone"].ToString());
            sic.SqlConn = Application["MySqlConn"].ToString();
            // A false result ends the request here with nothing filled in; the finally block still
            // runs and closes the connection, which was never opened.
            if (!sic.Manage_Login_Verification(this.Page, Application["ManageLogoutUrl"].ToString()))
            {
                return;
            }

            // Current time in the configured time zone, for example "03-15 14:05".
            LabNowDate.Text = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("MM-dd HH:mm");
            Labtmwinno.InnerHtml = Session["tmwinName"].ToString();
            // Parsed with the server's current culture; a missing session value or an unparseable
            // one throws and is reported through the generic catch as an alert.
            DateTime tmTime = DateTime.Parse(Session["tmwindate"].ToString());
            Labtmwindate.InnerHtml = tmTime.ToString("MM-dd") + "<br>" + tmTime.ToString("HH:mm");

            // Other levels lose the setup panel and the offset table, and while TmStop is anything
            // but "play" they also lose the grid and leave before the connection is opened.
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
            // Opened once here; tmplshow, Chip_Money_Get, PlDiffShow and TmPropertyshow all run
            // their queries on it without opening it themselves.
            myConnection.Open();

            if (Session["AdminLevel"].ToString() == "0")
            {
                // Runs on postbacks too, because its rows are created in code and must exist
                // before ButOk_Click reads their offset labels with FindControl.
                PlDiffShow();
            }
            if (!Page.IsPostBack)
            {

                //特码
                tmplshow("01");//主盘

                // Each tmplshow must run before the matching Chip_Money_Get: tmplshow sets every
                // "HL" link to "0", and Chip_Money_Get only overwrites the items that have bet
                // rows, so items without bets keep the zero.
                tmplshow("02");

                tmplshow("03");
                tmplshow("04");
                tmplshow("37");

                //下注金额

                Chip_Money_Get("01");

                Chip_Money_Get("02");

                Chip_Money_Get("03");

                Chip_Money_Get("04");

                Chip_Money_Get("37");

               
                //属性
                if (Session["AdminLevel"].ToString() == "0")
                {
                    // The first three lookups take the link id suffix from Tmvalue and the last
                    // one from Tmid, so the "Cont_" links are named after different columns.
                    TmPropertyshow("tmpropertytype", "Tmvalue");
                    TmPropertyshow("TmQianHou", "Tmvalue");
                    TmPropertyshow("wx", "Tmvalue");
                    TmPropertyshow("tmproperty", "Tmid");
                }
                line_window.Visible = false;
                // The embedded window is shown only when ChipList is "1", and then it gets a fixed
                // query string.
                if (Session["ChipList"].ToString() == "1")
                {
                    tmSubShow.Attributes.Add("src", "ztoday_chip_hotspot_small.aspx?tmItem=2&tmOrder=2&tmGf=1" + "&tmclassid=01.41.");
                    line_window.Visible = true;
                }
            } //Page.IsPostBack
            // Closed here as well as in finally; calling Close on a connection that is already
            // closed does nothing.
            myConnection.Close();

        }
        catch (OleDbException error1)
        {
            // Database errors come back as a script alert; single quotes and CR/LF are replaced
            // with spaces so the message does not end the JavaScript string literal or split it
            // across lines.
            Response.Write("<script>alert('提示信息！ " + error1.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception error2)
        {
            Response.Write("<script>alert('错误信息！ " + error2.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            myConnection.Close();
        }
    }
    /// <summary>
    /// Sums bet count and amount per item for the session's draw, company and class-id prefix
    /// within one class, then hands each summed row to tmjeshow. It returns false after showing an
    /// alert if the query or the query-string and session reads fail, for example when "ltype" or
    /// "pct" is absent.
    /// </summary>
    private bool Chip_Money_Get(string vtmClassId)
    {
        String ltype; String lpct;
        String lSubShow;
        try
        {

            ltype = Request.QueryString["ltype"].ToString();
            lpct = Request.QueryString["pct"].ToString();
            lSubShow = Session["SubShow"].ToString();
            ClsDataManage lDataManage = new ClsDataManage(Application["TimeZone"].ToString());
            lDataManage.SetMyConnection = myConnection;
            // The class_id filter is a LIKE prefix match: a session value of "01." matches "01."
            // and "01.41." alike, so every row under that prefix is summed into its item's group.
            String mySelectQuery = "SELECT   TmTypeId,sum( Chip_Number) as Chip_Number,sum(tmje) as tmje , TmTypeCaption" +
                        "   FROM v_tmwinchipsum " +
                        "WHERE  tmDateNo =" + Session["tmwinno"] + " and CoNo='" + Session["CoNo"] + "' and tmClassId ='" + vtmClassId + "'  and class_id like '" + Session["class_id"] + "%' group by " +
                        " tmDateNo,TmTypeId,TmTypeCaption   ORDER BY TmTypeId ";
            DataSet DS = new DataSet();
            // ClsDataManage runs the query and fills DS through the ref argument; the loop below
            // reads only its first table.
            lDataManage.GetDataSet(this.Page, ref DS, mySelectQuery);
            String AdminLevel;
            AdminLevel = Session["AdminLevel"].ToString();
            // With no rows nothing is overwritten, and each link keeps the "0" that tmplshow set.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                DataRow lRow = DS.Tables[0].Rows[i];
                tmjeshow(AdminLevel, lRow["TmTypeCaption"].ToString(),
                    lRow["tmje"].ToString(), lRow["Chip_Number"].ToString(), lRow["TmTypeId"].ToString(), ltype, lpct, lSubShow);
            }
            DS.Clear(); DS.Dispose();
            return true;
        }
        catch (OleDbException error1)
        {
            Response.Write("<script>alert('提示信息！ " + error1.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (Exception error2)
        {
            Response.Write("<script>alert('错误信息！ " + error2.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }

    /// <summary>
    /// Builds one table row per matching class in tmplsetupauto for the session company, with eight
    /// class ids allowed by the filter. Each row gets a name cell and six labels with the B to G
    /// offsets. It has no catch of its own, so a parse error here goes to Page_Load's handler.
    /// </summary>
    private void PlDiffShow()
    {
        String mWhere = "tmClassId ='01' or tmClassId ='41' or tmClassId ='02' or tmClassId ='03' or tmClassId ='04' or tmClassId ='06' or tmClassId ='07'  or tmClassId ='37' ";

        // CoNo is bound to the single "?" placeholder; the class filter is fixed text inside the
        // parentheses.
        OleDbCommand myCommand = new OleDbCommand("SELECT  SysId, TmClassId, TmClassName,  CoNo, TmSetupAuto, TmJe,Round(TmPlB,3) as TmPlB,Round(TmPlC,3) as TmPlC,Round(TmPlD,3) as TmPlD,Round(TmPlE,3) as TmPlE,Round(TmPlF,3) as TmPlF,Round(TmPlG,3) as TmPlG  FROM tmplsetupauto where (" + mWhere + ") and CoNo = ?  Order by TmClassId ", myConnection);
        myCommand.Parameters.AddWithValue("@CoNo", Session["CoNo"].ToString());
        OleDbDataReader myReader = myCommand.ExecuteReader();
        HtmlTableRow trRow;
        HtmlTableCell tdCell;
        Label labCell;
        int i = 0;
        while (myReader.Read())
        {
            trRow = new HtmlTableRow();
            tdCell = new HtmlTableCell();
            tdCell.Attributes.Add("class", "m_mem_ed");
            tdCell.InnerHtml = "" + myReader["TmClassName"].ToString() + "";
            // The name cell's id uses the running row index, while the offset labels below are
            // keyed by class id.
            tdCell.ID = "TmClassName" + i.ToString();
            trRow.Controls.Add(tdCell);

            tdCell = new HtmlTableCell();
            tdCell.Align = "right";
            labCell = new Label();
            // ButOk_Click finds this label as "TmPlB" plus the class id, so this id pattern and
            // the one read there must match.
            labCell.ID = "TmPlB" + myReader["tmClassId"].ToString();
            labCell.Width = Unit.Pixel(50);
            // Rounded to three places in SQL, then "0.###" drops trailing zeros: 1.500 shows as
            // "1.5" and 2.000 as "2". A null column becomes "" and Decimal.Parse throws.
            labCell.Text = Decimal.Parse(myReader["TmPlB"].ToString()).ToString("0.###");
            tdCell.Controls.Add(labCell);
            trRow.Controls.Add(tdCell);

            tdCell = new HtmlTableCell();
            tdCell.Align = "right";
            labCell = new Label();
            labCell.ID = "TmPlC" + myReader["tmClassId"].ToString();
            labCell.Width = Unit.Pixel(50);
            labCell.Text = Decimal.Parse(myReader["TmPlC"].ToString()).ToString("0.###");
            tdCell.Controls.Add(labCell);
            trRow.Controls.Add(tdCell);

            tdCell = new HtmlTableCell();
            tdCell.Align = "right";
            labCell = new Label();
            labCell.ID = "TmPlD" + myReader["tmClassId"].ToString();
            labCell.Width = Unit.Pixel(50);
            labCell.Text = Decimal.Parse(myReader["TmPlD"].ToString()).ToString("0.###");
            tdCell.Controls.Add(labCell);
            trRow.Controls.Add(tdCell);

            tdCell = new HtmlTableCell();
            tdCell.Align = "right";
            labCell = new Label();
            labCell.ID = "TmPlE" + myReader["tmClassId"].ToString();
            labCell.Width = Unit.Pixel(50);
            labCell.Text = Decimal.Parse(myReader["TmPlE"].ToString()).ToString("0.###");
            tdCell.Controls.Add(labCell);
            trRow.Controls.Add(tdCell);

            tdCell = new HtmlTableCell();
            tdCell.Align = "right";
            labCell = new Label();
            labCell.ID = "TmPlF" + myReader["tmClassId"].ToString();
            labCell.Width = Unit.Pixel(50);
            labCell.Text = Decimal.Parse(myReader["TmPlF"].ToString()).ToString("0.###");
            tdCell.Controls.Add(labCell);
            trRow.Controls.Add(tdCell);

            tdCell = new HtmlTableCell();
            tdCell.Align = "right";
            labCell = new Label();
            labCell.ID = "TmPlG" + myReader["tmClassId"].ToString();
            labCell.Width = Unit.Pixel(50);
            labCell.Text = Decimal.Parse(myReader["TmPlG"].ToString()).ToString("0.###");
            tdCell.Controls.Add(labCell);
            trRow.Controls.Add(tdCell);

            trRow.Attributes.Add("class", "m_rig");
            // light_bar is a client-side function that highlights the row on click, hover and
            // leave.
            trRow.Attributes.Add("onmousedown", "light_bar(this,'clk')");
            trRow.Attributes.Add("onmouseover", "light_bar(this,'ovr')");
            trRow.Attributes.Add("onmouseout", "light_bar(this,'out')");
            // Inserting at i + 1 leaves whatever row sits at index 0 at the top and keeps the
            // query order below it.
            TableA.Rows.Insert(i + 1, trRow);
            i = i + 1;
        }
        myReader.Close();
    }

    /// <summary>
    /// Writes the odds cell of every item in one class, taken from the view chosen by the "ltype"
    /// query value, and resets each item's bet link to "0".
    /// </summary>
    private void tmplshow(String tmClassId)
    {
        OleDbDataReader myReader = null;
        try
        {
            String mtable = "v_tmtype_a";
            String ltype = Request.QueryString["ltype"].ToString();
            OleDbCommand myCommand; String lshow_plva;
            // An ltype outside "LA" to "LG" leaves the default view v_tmtype_a; a missing ltype
            // throws before the switch and ends in the alert.
            switch (ltype)
            {
                case "LA":
                    mtable = "v_tmtype_a";
                    break;
                case "LB":
                    mtable = "v_tmtype_b";
                    break;
                case "LC":
                    mtable = "v_tmtype_c";
                    break;
                case "LD":
                    mtable = "v_tmtype_d";
                    break;
                case "LE":
                    mtable = "v_tmtype_e";
                    break;
                case "LF":
                    mtable = "v_tmtype_f";
                    break;
                case "LG":
                    mtable = "v_tmtype_g";
                    break;
            }
            myCommand = new OleDbCommand("SELECT  TmTypeCaption,tmje,tmNumber,round(TmTypePl,3) as TmTypePl, TmTypePla,  TmTypeId, TmClassId,TmTypeStop   FROM  " + mtable + " WHERE tmClassId = ?  and  cono = ?  ORDER By TmTypeCaption ", myConnection);
            myCommand.Parameters.AddWithValue("@tmClassId", tmClassId);
            myCommand.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));
            // Step for the plus and minus links in the cell: 0.5 for class "01" and 0.01 for every
            // other class.
            lshow_plva = "0.01";
            if (tmClassId == "01")
            {
                lshow_plva = "0.5";
            }
            myReader = myCommand.ExecuteReader();
            string AdminLevel;
            AdminLevel = Session["AdminLevel"].ToString();
            while (myReader.Read())
            {
                HyperLink mlink;
                // Needs a HyperLink with id "HL" plus the caption on the page; if there is none,
                // FindControl returns null, setting Text throws, and the remaining rows of this
                // class are skipped.
                mlink = (HyperLink)this.FindControl("HL" + myReader["TmTypeCaption"].ToString());
                mlink.Text = "0";
                plValueBrowse(AdminLevel, myReader["TmTypeCaption"].ToString(), myReader["TmTypeStop"].ToString(),
                    Decimal.Parse(myReader["TmTypePl"].ToString()).ToString("0.###"), lshow_plva);
            }
            myReader.Close();
        }
        catch (OleDbException error1)
        {
            Response.Write("<script>alert('提示信息！ " + error1.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception error2)
        {
            Response.Write("<script>alert('错误信息！ " + error2.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            // Closes the reader when an exception skipped the Close above; closing it a second
            // time has no effect.
            if (myReader != null) myReader.Close();
        }
    }
    /// <summary>
    /// Fills the cell with id "TS" plus the caption. For level "0" the cell holds a span
    /// "Lab"+caption with the odds, an input "TxtEditPl"+caption, and two links that call the
    /// client addition function with plus and minus the step; other levels get a read-only cell.
    /// </summary>
    private void plValueBrowse(String AdminLevel, String TmCaption, String TmTypeStop, String TmTypePl, String lPlValue)
    {
        try
        {
            HtmlTableCell myHtmlTableCell = (HtmlTableCell)this.FindControl("TS" + TmCaption);
            if (AdminLevel == "0")
            {
                // A stop flag of "1" differs from the normal layout only in the span's style
                // class, Show_PlStop instead of show_Pl.
                if (TmTypeStop == "1")
                {
                    // With lPlValue "0.5" the links become javascript:addition('caption',0.5) and
                    // javascript:addition('caption',-0.5); the minus sign is placed in front of
                    // the step string.
                    myHtmlTableCell.InnerHtml = @" <table border=0 cellspacing=0 cellpadding=0>   <tr> <td ><span id=""Lab" + TmCaption + @""" class=""Show_PlStop"">" + HttpUtility.HtmlEncode(TmTypePl) + @"</span></td><td ><input  id=""TxtEditPl" + TmCaption + @""" type=""text"" style=""WIDTH: 35px"" /></td><td ><A href=""javascript:addition('" + TmCaption + "'," + lPlValue + @")""><img src=""../images/2.gif"" /></A><br /><A href=""javascript:addition('" + TmCaption + "',-" + lPlValue + @")""><img src=""../images/1.gif"" /></A></td></tr></table>";
                }
                else
                {
                    myHtmlTableCell.InnerHtml = @" <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=""Lab" + TmCaption + @""" class=""show_Pl"">" + HttpUtility.HtmlEncode(TmTypePl) + @"</span></td><td ><input  id=""TxtEditPl" + TmCaption + @""" type=""text"" style=""WIDTH: 35px"" /></td><td ><A href=""javascript:addition('" + TmCaption + "'," + lPlValue + @")""><img src=""../images/2.gif"" /></A><br /><A href=""javascript:addition('" + TmCaption + "',-" + lPlValue + @")""><img src=""../images/1.gif"" /></A></td></tr></table>";
                }
            }
            else
            {

                myHtmlTableCell.InnerHtml = @" <table border=0 cellspacing=0 cellpadding=0 >  <tr> <td class=""show_Pl"">" + HttpUtility.HtmlEncode(TmTypePl) + @"</td></tr></table>";
            }
        }
        catch (OleDbException error1)
        {
            Response.Write("<script>alert('提示信息！ " + error1.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception error2)
        {
            Response.Write("<script>alert('错误信息！ " + error2.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }
    /// <summary>
    /// Sets the text and target of the item's "HL" link from the summed count and amount.
    /// </summary>
    private void tmjeshow(String AdminLevel, String TmCaption, String vtmje, String vtmNumber, String vTmTypeId, String ltype, String lpct, String lSubShow)
    {
        try
        {
            HyperLink mlink;
            mlink = (HyperLink)this.FindControl("HL" + TmCaption);
            // pct "1" shows the count only and "2" the amount only; "0" and any other value show
            // both, for example count 12 and amount 3400 become "12/3400".
            switch (lpct)
            {
                case "0":
                    mlink.Text = vtmNumber + "/" + vtmje;
                    break;
                case "1":
                    mlink.Text = vtmNumber;
                    break;
                case "2":
                    mlink.Text = vtmje;
                    break;
                default:
                    mlink.Text = vtmNumber + "/" + vtmje;
                    break;
            }


            // The link is cleared only when SubShow is "1" for a user whose level is not "0";
            // otherwise it opens ztoday_chip.aspx for this item with the current ltype.
            if (lSubShow == "1" && AdminLevel != "0")
            {
                mlink.NavigateUrl = "";
            }
            else
            {
                mlink.NavigateUrl = "ztoday_chip.aspx?TmTypeId=" + vTmTypeId + "&ltype=" + ltype;
            }
        }
        catch (OleDbException error1)
        {
            Response.Write("<script>alert('提示信息！ " + error1.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception error2)
        {
            Response.Write("<script>alert('错误信息！ " + error2.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }


    /// <summary>
    /// Links each "Cont_" control to the client function SelectBallType with the row's TmNo, taking
    /// the control id suffix from the column named by vField. The rows come from tmcombo where
    /// TmCaption equals the given argument.
    /// </summary>
    private void TmPropertyshow(String tmClassId, String vField)
    {
        OleDbDataReader myReader = null;
        try
        {
            OleDbCommand myCommand = new OleDbCommand("SELECT Tmid,Tmvalue,  TmNo   FROM tmcombo WHERE TmCaption  = ? ORDER By Tmid ", myConnection);
            myCommand.Parameters.AddWithValue("@TmCaption", tmClassId);
            myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                HyperLink mlink;
                // A row whose value has no matching control makes FindControl return null; the
                // assignment then throws, and later rows are skipped.
                mlink = (HyperLink)this.FindControl("Cont_" + myReader[vField].ToString());
                mlink.NavigateUrl = "javascript:SelectBallType('" + myReader["TmNo"].ToString() + "')";
            }
            myReader.Close();
        }
        catch (OleDbException error1)
        {
            Response.Write("<script>alert('提示信息！ " + error1.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception error2)
        {
            Response.Write("<script>alert('错误信息！ " + error2.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            if (myReader != null) myReader.Close();
        }
    }
    /// <summary>
    /// Saves edited odds for level "0" users only. WagerTxt holds records separated by '#', each
    /// "classId@items", with items separated by ';' and each item "caption$value". For example
    /// "AA@07$42.5;08$A#02@07$1.95" gives class "01" caption "07" value 42.5, class "01" caption
    /// "08" value "A", and class "02" caption "07" value 1.95.
    /// </summary>
    protected void ButOk_Click(object sender, EventArgs e)
    {
        try
        {
            if (Session["AdminLevel"].ToString() !="0")
            {
                return;
            }
            String mAdminLevel = Session["AdminLevel"].ToString(); String[] lvalue ={ };
            String[] mTmItems ={ };

            String mPlTmp = WagerTxt.Value;
            String mtmClassId; String mTmList; String mTmPl; String mTmCaption; String lPlAValue; String lPlBValue; String lPlCValue; String lPlDValue; String lPlEValue; String lPlFValue; String lPlGValue;
            String lPlA41Value; String lPlB41Value; String lPlC41Value; String lPlD41Value; String lPlE41Value; String lPlF41Value; String lPlG41Value;
            Label lab;

            // Empty pieces, such as the one after a trailing '#', are skipped by the check below.
            lvalue = mPlTmp.Split('#');
            mtmClassId = "";
            mTmList = "";
            mTmPl = "";
            mTmCaption = "";
            lPlAValue = "";
            lPlBValue = "";
            lPlCValue = "";
            lPlDValue = "";
            lPlEValue = "";
            lPlFValue = "";
            lPlGValue = "";
            lPlA41Value = "";
            lPlB41Value = "";
            lPlC41Value = "";
            lPlD41Value = "";
            lPlE41Value = "";
            lPlF41Value = "";
            lPlG41Value = "";
            bool lSaved = true;
            myConnection.Open();
            String ltype = Request.QueryString["ltype"].ToString();
            foreach (String valueA in lvalue)
            {
                if (valueA != "")
                {
                    // A record without '@' makes Substring throw; the generic catch reports it,
                    // and updates already written for earlier records stay in the table.
                    mtmClassId = valueA.Substring(0, valueA.IndexOf("@"));
                    if (mtmClassId == "AA")
                    {
                        mtmClassId = "01";
                    }
                    // When checked, lPlAValue "0" tells TmplUpdate to rewrite all seven odds
                    // columns using this class's B to G offsets from the PlDiffShow labels; when
                    // unchecked, those values stay empty and only the column for the current ltype
                    // is written. A class with no row in the offset table has no labels, so the
                    // lookup throws.
                    if (ButPlValue.Checked)
                    {
                        lPlAValue = "0";
                        lab = (Label)this.FindControl("TmPlB" + mtmClassId);
                        lPlBValue = lab.Text;
                        lab = (Label)this.FindControl("TmPlC" + mtmClassId);
                        lPlCValue = lab.Text;
                        lab = (Label)this.FindControl("TmPlD" + mtmClassId);
                        lPlDValue = lab.Text;
                        lab = (Label)this.FindControl("TmPlE" + mtmClassId);
                        lPlEValue = lab.Text;
                        lab = (Label)this.FindControl("TmPlF" + mtmClassId);
                        lPlFValue = lab.Text;
                        lab = (Label)this.FindControl("TmPlG" + mtmClassId);
                        lPlGValue = lab.Text;

                    }

                    // Everything after the first '@' is this record's item list.
                    mTmList = valueA.Substring(valueA.IndexOf("@") + 1);
                    mTmItems = mTmList.Split(';');

                    for (int i = 0; i < mTmItems.Length; i++)
                    {
                        if (mTmItems[i] != "")
                        {
                            mTmCaption = mTmItems[i].Substring(0, mTmItems[i].IndexOf("$"));
                            mTmPl = mTmItems[i].Substring(mTmItems[i].IndexOf("$") + 1);
                            // The non-short-circuit &= still calls TmplUpdate for every item, and
                            // lSaved stays false once any call has returned false.
                            lSaved &= TmplUpdate(mAdminLevel, mtmClassId, mTmCaption, ltype, mTmPl, lPlAValue, lPlBValue, lPlCValue, lPlDValue, lPlEValue, lPlFValue, lPlGValue);
                        }
                    }


                    //计算下方A盘赔率
                    if (mtmClassId == "01" && Session["tmAtoBValue"].ToString() != "0")
                    {
                        // When class "01" is saved and tmAtoBValue is not "0", each item of the
                        // record is also written under class "41". Class "01" offsets are read
                        // again here because they stay empty when the checkbox is unchecked.
                        lab = (Label)this.FindControl("TmPlB" + mtmClassId);
                        lPlBValue = lab.Text;
                        lab = (Label)this.FindControl("TmPlC" + mtmClassId);
                        lPlCValue = lab.Text;
                        lab = (Label)this.FindControl("TmPlD" + mtmClassId);
                        lPlDValue = lab.Text;
                        lab = (Label)this.FindControl("TmPlE" + mtmClassId);
                        lPlEValue = lab.Text;
                        lab = (Label)this.FindControl("TmPlF" + mtmClassId);
                        lPlFValue = lab.Text;
                        lab = (Label)this.FindControl("TmPlG" + mtmClassId);
                        lPlGValue = lab.Text;


                        // From here on the record is handled as class "41"; the next record sets
                        // the class id again from its own text.
                        mtmClassId = "41";

                        if (ButPlValue.Checked)
                        {
                            // Plays the same role as lPlAValue in TmplUpdate, so with the checkbox
                            // checked all seven columns of class "41" are rewritten.
                            lPlA41Value = "0";
                        }

                        lab = (Label)this.FindControl("TmPlB" + mtmClassId);
                        lPlB41Value = lab.Text;
                        lab = (Label)this.FindControl("TmPlC" + mtmClassId);
                        lPlC41Value = lab.Text;
                        lab = (Label)this.FindControl("TmPlD" + mtmClassId);
                        lPlD41Value = lab.Text;
                        lab = (Label)this.FindControl("TmPlE" + mtmClassId);
                        lPlE41Value = lab.Text;
                        lab = (Label)this.FindControl("TmPlF" + mtmClassId);
                        lPlF41Value = lab.Text;
                        lab = (Label)this.FindControl("TmPlG" + mtmClassId);
                        lPlG41Value = lab.Text;


                        foreach (String value2 in mTmItems)
                        {
                            if (value2 != "")
                            {
                                mTmCaption = value2.Substring(0, value2.IndexOf("$"));
                                mTmPl = value2.Substring(value2.IndexOf("$") + 1);
                                // Values starting with A or B are stop or resume flags and pass
                                // through unchanged. An empty value after '$' makes Substring
                                // throw here, which the generic catch reports.
                                if (mTmPl.Substring(0, 1).ToUpper() != "A" && mTmPl.Substring(0, 1).ToUpper() != "B")
                                {
                                    // Moves a numeric value from class "01" offsets to class "41"
                                    // offsets for the selected column, and then adds tmAtoBValue.
                                    // For example, with ltype "LB", typed 40, a "01" B offset of
                                    // -2, a "41" B offset of -1.5 and tmAtoBValue 0.5, the result
                                    // is 40 - (-2) + (-1.5) + 0.5 = 41; "LA" skips the offset
                                    // step.
                                    switch (ltype)
                                    {
                                        case "LA":
                                            break;
                                        case "LB":
                                            mTmPl = (double.Parse(mTmPl) - double.Parse(lPlBValue) + double.Parse(lPlB41Value)).ToString();
                                            break;
                                        case "LC":
                                            mTmPl = (double.Parse(mTmPl) - double.Parse(lPlCValue) + double.Parse(lPlC41Value)).ToString();
                                            break;
                                        case "LD":
                                            mTmPl = (double.Parse(mTmPl) - double.Parse(lPlDValue) + double.Parse(lPlD41Value)).ToString();
                                            break;
                                        case "LE":
                                            mTmPl = (double.Parse(mTmPl) - double.Parse(lPlEValue) + double.Parse(lPlE41Value)).ToString();
                                            break;
                                        case "LF":
                                            mTmPl = (double.Parse(mTmPl) - double.Parse(lPlFValue) + double.Parse(lPlF41Value)).ToString();
                                            break;
                                        case "LG":
                                            mTmPl = (double.Parse(mTmPl) - double.Parse(lPlGValue) + double.Parse(lPlG41Value)).ToString();
                                            break;
                                    }
                                    mTmPl = (double.Parse(mTmPl) + double.Parse(Session["tmAtoBValue"].ToString())).ToString();
                                }

                                lSaved &= TmplUpdate(mAdminLevel, mtmClassId, mTmCaption, ltype, mTmPl, lPlA41Value, lPlB41Value, lPlC41Value, lPlD41Value, lPlE41Value, lPlF41Value, lPlG41Value);
                            }
                        }
                    }

                }
            }


            myConnection.Close();

            // The success alert appears only when every update returned true; each failed update
            // has already shown its own alert.
            if (lSaved)
            {
                Response.Write("<script>alert('提示信息！赔率提交完成！')</script>");
            }
        }
        catch (OleDbException error1)
        {
            Response.Write("<script>alert('提示信息！ " + error1.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception error2)
        {
            Response.Write("<script>alert('错误信息！ " + error2.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            myConnection.Close();
        }
    }
    /// <summary>
    /// Updates one tmtype row, matched by caption, class and company, from a typed value or from an
    /// A/B flag, and on success redraws its cell unless the class is "41". Returns false after an
    /// alert when the statement or the parsing fails, and true otherwise, even when no row matched.
    /// </summary>
    private bool TmplUpdate(String AdminLevel, String tmClassId, String TmCaption, String vTmType, String TmPl, String lPlAValue, String lPlBValue, String lPlCValue, String lPlDValue, String lPlEValue, String lPlFValue, String lPlGValue)
    {
        String mPlColumn; String vsql; String lshow_plva;

        try
        {

            mPlColumn = "TmTypePl";
            vsql = "";
            // "LA" writes the typed value to TmTypePl and adds each offset for the other columns.
            // For "LB" to "LG" the typed value is the selected column's odds, and every column is
            // shifted by the difference of offsets. For example, with "LC", typed 40 and offsets B
            // -1, C -2, D -3: TmTypePl = 42, _b = 41, _c = 40, _d = 39.
            switch (vTmType)
            {
                case "LA":
                    mPlColumn = "TmTypePl";
                    vsql = "TmTypePl =" + TmPl + ",TmTypePl_b =" + TmPl + "+(" + lPlBValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "),TmTypePl_d =" + TmPl +
                        "+(" + lPlDValue + "),TmTypePl_e =" + TmPl + "+(" + lPlEValue + "),TmTypePl_f =" + TmPl + "+(" + lPlFValue + "),TmTypePl_g =" + TmPl + "+(" + lPlGValue + ") ";
                    break;
                case "LB":
                    mPlColumn = "TmTypePl_b";
                    vsql = "TmTypePl =" + TmPl + "-(" + lPlBValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlBValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue +
                        "-" + lPlBValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlBValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlBValue +
                        "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlBValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlBValue + ") ";
                    break;
                case "LC":
                    mPlColumn = "TmTypePl_c";
                    vsql = "TmTypePl =" + TmPl + "-(" + lPlCValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlCValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue +
                        "-" + lPlCValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlCValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlCValue +
                        "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlCValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlCValue + ") ";
                    break;
                case "LD":
                    mPlColumn = "TmTypePl_d";
                    vsql = "TmTypePl =" + TmPl + "-(" + lPlDValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlDValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue +
                        "-" + lPlDValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlDValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlDValue +
                        "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlDValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlDValue + ") ";
                    break;
                case "LE":
                    mPlColumn = "TmTypePl_E";
                    vsql = "TmTypePl =" + TmPl + "-(" + lPlEValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlEValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue +
                        "-" + lPlEValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlEValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlEValue +
                        "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlEValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlEValue + ") ";
                    break;
                case "LF":
                    mPlColumn = "TmTypePl_F";
                    vsql = "TmTypePl =" + TmPl + "-(" + lPlFValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlFValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue +
                        "-" + lPlFValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlFValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlFValue +
                        "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlFValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlFValue + ") ";
                    break;
                case "LG":
                    mPlColumn = "TmTypePl_G";
                    vsql = "TmTypePl =" + TmPl + "-(" + lPlGValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlGValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue +
                        "-" + lPlGValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlGValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlGValue +
                        "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlGValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlGValue + ") ";
                    break;
            }
            String vSql1, lTypeStop;
            vSql1 = "";
            lTypeStop = "0";
            // "A" sets all seven stop flags and "B" clears them; the remainder after the letter is
            // used only to redraw the cell and is not written. An empty value makes Substring
            // throw, which ends in a false return.
            switch (TmPl.Substring(0, 1).ToUpper())
            {
                case "A":
                    vSql1 = "update tmtype  set TmTypeStop = 1,TmTypeStop_B = 1,TmTypeStop_C = 1,TmTypeStop_D = 1, TmTypeStop_E = 1,TmTypeStop_F = 1,TmTypeStop_G = 1  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    lTypeStop = "1";
                    TmPl = TmPl.Substring(1);
                    break;
                case "B":
                    vSql1 = "update tmtype  set TmTypeStop = 0,TmTypeStop_B = 0,TmTypeStop_C = 0,TmTypeStop_D = 0, TmTypeStop_E = 0,TmTypeStop_F = 0,TmTypeStop_G = 0  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    lTypeStop = "0";
                    TmPl = TmPl.Substring(1);
                    break;
                default:
                    double lPlNumber;
                    // Parsed with the invariant culture, so "40.5" is accepted whatever the server
                    // culture is; text that will not parse throws, is alerted through the generic
                    // catch, and gives a false return.
                    if (!double.TryParse(TmPl, NumberStyles.Float, CultureInfo.InvariantCulture, out lPlNumber))
                    {
                        throw new FormatException("赔率格式错误：" + TmPl);
                    }
                    // lPlAValue "0" (checkbox checked) writes all seven columns through vsql;
                    // otherwise only the single column for the current ltype is set. An ltype
                    // outside "LA" to "LG" leaves vsql empty, and the statement then fails.
                    if (lPlAValue == "0")
                    {
                        vSql1 = "update tmtype  set " + vsql + " where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    }
                    else
                    {
                        vSql1 = "update tmtype  set " + mPlColumn + " =" + TmPl + "  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    }
                    break;
            }
            // OleDb binds "?" placeholders by position, so these three values must be added in the
            // order caption, class, company to match the WHERE clause.
            OleDbCommand myCommand = new OleDbCommand(vSql1, myConnection);
            myCommand.Parameters.AddWithValue("@TmTypeCaption", TmCaption);
            myCommand.Parameters.AddWithValue("@tmClassId", tmClassId);
            myCommand.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));
            // The cell is redrawn only when a row was changed. A numeric entry redraws with stop
            // flag "0" and so shows the show_Pl style.
            if (myCommand.ExecuteNonQuery() > 0)
            {
                lshow_plva = "0.01";
                if (tmClassId == "01")
                {
                    lshow_plva = "0.5";
                }
                if (tmClassId != "41")
                {
                    plValueBrowse(AdminLevel, TmCaption, lTypeStop, TmPl, lshow_plva);
                }
            }
            return true;
        }
        catch (OleDbException error1)
        {
            Response.Write("<script>alert('提示信息！ " + error1.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (Exception error2)
        {
            Response.Write("<script>alert('错误信息！ " + error2.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }
}
