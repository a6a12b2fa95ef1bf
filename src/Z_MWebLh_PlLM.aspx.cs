/*
 * Renders the odds board for fourteen bet classes of the current draw and lets a level-0 admin
 * change those odds. Page_Load checks the login. On the first request it fills each type's cell
 * from one of seven views, chosen by the ltype query value (tmplshow and plValueBrowse). It then
 * writes the stake count and sum into each type's link (Chip_Money_Get and tmjeshow). For level 0
 * it also builds, on every request, a table of per-class offsets B to G whose labels ButOk_Click
 * reads back. ButOk_Click parses the WagerTxt value into class, caption and rate items and hands
 * each to TmplUpdate or TmplUpdateA, which write table tmtype and redraw the cell. All database
 * work shares the single myConnection field, which Page_Load and ButOk_Click each open and close.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class adminZ_MWebLh_PlLM : System.Web.UI.Page
{
    /// <summary>
    /// The odds cells and chip links are not reached through these fields but through FindControl,
    /// using 'TS' or 'HL' plus a type caption.
    /// </summary>
    protected HtmlHead Head1;
    protected HtmlSelect ltype;
    protected HtmlSelect pct;
    protected Label LabReftime;
    protected HtmlSelect retime;
    protected adminZ_MWebLh_WebSetup_Pl_MenuToolsBar WebSetup_Pl_MenuToolsBar;
    protected Label LabNowDate;
    protected HtmlTableCell Labtmwindate;
    protected HtmlTableCell Labtmwinno;
    protected HtmlTableCell LmCell3z2;
    protected HyperLink LmLink3z2;
    protected HtmlTableCell LmCell3z3;
    protected HyperLink LmLink3z3;
    protected HtmlTableCell LmCell2z;
    protected HyperLink LmLink2z;
    protected HtmlTableCell LmCell2zt;
    protected HyperLink LmLink2zt;
    protected HtmlTableCell LmCellTc;
    protected HyperLink LmLinkTc;
    protected HtmlTableCell LmCell3z2Alt;
    protected HtmlTableCell LmCell2ztAlt;
    protected HtmlTableCell LmCellBz5;
    protected HyperLink LmLinkBz5;
    protected HtmlTableCell DataCell5;
    protected HtmlTableCell LmCellBz8;
    protected HyperLink LmLinkBz8;
    protected HtmlTableCell DataCell7;
    protected HtmlTableCell DataCell8;
    protected HtmlTableCell DataCell9;
    protected HtmlTableCell DataCell11;
    protected HtmlTableCell DataCell12;
    protected HtmlTableCell DataCell13;
    protected HtmlTableCell LxCell2Y;
    protected HyperLink LxLink2Y;
    protected HtmlTableCell DataCell23;
    protected HtmlTableCell LxCell3Y;
    protected HyperLink LxLink3Y;
    protected HtmlTableCell DataCell25;
    protected HtmlTableCell LxCell4Y;
    protected HyperLink LxLink4Y;
    protected HtmlTableCell DataCell27;
    protected HtmlTableCell LxCell5Y;
    protected HyperLink LxLink5Y;
    protected HtmlTableCell DataCell29;
    protected HtmlTableCell DataCell30;
    protected HtmlTableCell DataCell31;
    protected HtmlTableCell LxCell2YAlt;
    protected HtmlTableCell LxCell3YAlt;
    protected HtmlTableCell LxCell4YAlt;
    protected HtmlTableCell LxCell5YAlt;
    protected HtmlTableCell LxCell2N;
    protected HyperLink LxLink2N;
    protected HtmlTableCell DataCell15;
    protected HtmlTableCell LxCell3N;
    protected HyperLink LxLink3N;
    protected HtmlTableCell DataCell17;
    protected HtmlTableCell DataCell18;
    protected HtmlTableCell LxCell4N;
    protected HyperLink LxLink4N;
    protected HtmlTableCell DataCell24;
    protected HtmlTableCell LxCell5N;
    protected HyperLink LxLink5N;
    protected HtmlTableCell DataCell28;
    protected HtmlTableCell DataCell32;
    protected HtmlTableCell DataCell34;
    protected HtmlTableCell LxCell2NAlt;
    protected HtmlTableCell LxCell3NAlt;
    protected HtmlTableCell LxCell4NAlt;
    protected HtmlTableCell LxCell5NAlt;
    protected HtmlTableCell LwCell2;
    protected HyperLink LwLink2;
    protected HtmlTableCell DataCell42;
    protected HtmlTableCell LwCell3;
    protected HyperLink LwLink3;
    protected HtmlTableCell DataCell44;
    protected HtmlTableCell DataCell45;
    protected HtmlTableCell LwCell4;
    protected HyperLink LwLink4;
    protected HtmlTableCell DataCell47;
    protected HtmlTableCell LwCell5;
    protected HyperLink LwLink5;
    protected HtmlTableCell DataCell49;
    protected HtmlTableCell DataCell50;
    protected HtmlTableCell DataCell52;
    protected HtmlTableCell LwCell2Alt;
    protected HtmlTableCell LwCell3Alt;
    protected HtmlTableCell LwCell4Alt;
    protected HtmlTableCell LwCell5Alt;
    /// <summary>
    /// On postback this carries the edited odds as '#'-separated class segments, each shaped
    /// 'classId@caption$rate;caption$rate;', which ButOk_Click parses.
    /// </summary>
    protected HtmlInputText WagerTxt;
    /// <summary>
    /// When checked, ButOk_Click sets PlAValue to "0" and takes the B to G offsets from the
    /// PlDiffShow labels, so an update writes all seven level columns.
    /// </summary>
    protected HtmlInputCheckBox ButPlValue;
    protected Button ButOk;
    protected HtmlTableCell DataCell1;
    protected HtmlTable TSetupPl;
    protected HtmlTable glist_table;
    /// <summary>
    /// Receives one row per class from PlDiffShow; it is hidden, together with TSetupPl, for every
    /// admin level other than 0.
    /// </summary>
    protected HtmlTable TableA;
    protected HtmlForm form1;

    /// <summary>
    /// Shared by every query and update in the page; the helper methods assume Page_Load or
    /// ButOk_Click has already opened it.
    /// </summary>
    private OleDbConnection myConnection;

    /// <summary>
    /// Runs on every request; on a postback it runs before ButOk_Click.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Created before the login check, so the finally block has an object to close even
            // after the early returns below.
            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());

            SystemItemClass cThisSys = new SystemItemClass(Application["TimeZone"].ToString());
            cThisSys.SqlConn = Application["MySqlConn"].ToString();
            if (!cThisSys.Manage_Login_Verification(this.Page, Application["ManageLogoutUrl"].ToString()))
            {
                return;
            }
            LabNowDate.Text = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("MM-dd HH:mm");

            //开盘期数及时间
            Labtmwinno.InnerHtml = Session["tmwinName"].ToString();
            // A missing or unparsable session value throws here; the general catch turns that into
            // an alert and nothing else is loaded.
            DateTime dtmwindate = DateTime.Parse(Session["tmwindate"].ToString());
            // Date and time are split onto two lines of the same cell.
            Labtmwindate.InnerHtml = dtmwindate.ToString("MM-dd") + "<br>" + dtmwindate.ToString("HH:mm");

            //===公司级===
            if (Session["AdminLevel"].ToString() != "0")
            {
                // Non-zero levels never see the setup table or the offset table, and they get the
                // board only while the session's TmStop is "play".
                TSetupPl.Visible = false;
                TableA.Visible = false;
                if (Session["TmStop"].ToString() != "play")
                {
                    // When play is stopped the whole list is hidden and nothing is queried, so the
                    // connection is never opened.
                    glist_table.Visible = false;
                    return;
                }
            }

            // Opened once here for PlDiffShow, tmplshow and Chip_Money_Get, none of which open it
            // themselves.
            myConnection.Open();

            if (Session["AdminLevel"].ToString() == "0")
            {
                // Runs on postbacks too, because dynamically added labels must be recreated before
                // ButOk_Click looks them up with FindControl.
                PlDiffShow();
            }

            // The board is loaded only on the first request; on a postback ButOk_Click redraws
            // only the cells it has updated.
            if (!Page.IsPostBack)
            {
                //赔率表览
                //平特码
                tmplshow("08");
                //特肖
                tmplshow("11");
                //生肖_连肖
                tmplshow("10");
                //正码
                tmplshow("09");
                //半波
                tmplshow("12");
                //4合1
                tmplshow("25");
                //两面
                tmplshow("38");
                //尾数
                tmplshow("39");
                //总和
                tmplshow("43");
                //三帐
                tmplshow("44");
                //一字
                tmplshow("45");
                //二字
                tmplshow("46");
                //三字
                tmplshow("47");
                //四字
                tmplshow("48");

                //显示总金额
                Chip_Money_Get("08");
                // These calls must come after the tmplshow calls: tmplshow sets every type's link
                // to "0", and these calls overwrite only the types that have stakes.
                Chip_Money_Get("11");
                Chip_Money_Get("10");
                Chip_Money_Get("09");
                //半波
                Chip_Money_Get("12");
                //4合1
                Chip_Money_Get("25");
                //两面
                Chip_Money_Get("38");
                //尾数
                Chip_Money_Get("39");
                //总和
                Chip_Money_Get("43");
                //三帐
                Chip_Money_Get("44");
                //一字
                Chip_Money_Get("45");
                //二字
                Chip_Money_Get("46");
                //三字
                Chip_Money_Get("47");
                //四字
                Chip_Money_Get("48");
            }

            // Closed before any event handler runs, so ButOk_Click can open the same connection
            // again; opening an already open OleDbConnection throws.
            myConnection.Close();
        }
        catch (OleDbException ex)
        {
            // Database errors appear as a script alert; single quotes and CRLFs in the message
            // become spaces so they cannot end the JavaScript string or line.
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            // Closing a connection that is already closed, or was never opened, has no effect, so
            // this also runs cleanly after the early returns.
            myConnection.Close();
        }
    }

    /// <summary>
    /// Sums the stake count and amount per bet type of one class in the current draw. The class_id
    /// LIKE prefix covers the admin's own subtree. An error is shown in an alert and gives false, so
    /// those links keep "0".
    /// </summary>
    private bool Chip_Money_Get(string vtmClassId)
    {
        try
        {
            string ltype;
            string pct;
            string lSubShow;

            // A missing ltype or pct query value throws here, and the catch returns false before
            // any link is written.
            ltype = Request.QueryString["ltype"].ToString();
            pct = Request.QueryString["pct"].ToString();
            // In tmjeshow, SubShow decides whether links stay clickable for non-zero levels.
            lSubShow = Session["SubShow"].ToString();

            ClsDataManage myDataManage = new ClsDataManage(Application["TimeZone"].ToString());
            // Reuses the page connection that Page_Load has already opened.
            myDataManage.SetMyConnection = myConnection;
            // The draw number from Session["tmwinno"] is inserted unquoted, so it must be numeric
            // text; grouping by TmTypeId and TmTypeCaption gives one row per type.
            string mySql = "SELECT   TmTypeId,sum( Chip_Number) as Chip_Number,sum(tmje) as tmje , TmTypeCaption   FROM v_tmwinchipsum WHERE  tmDateNo =" + Session["tmwinno"] + " and CoNo='" + Session["CoNo"] + "' and tmClassId ='" + vtmClassId + "'  and class_id like '" + Session["class_id"] + "%' group by tmDateNo,TmTypeId,TmTypeCaption   ORDER BY TmTypeId ";
            DataSet dsMyWin = new DataSet();
            myDataManage.GetDataSet(this.Page, ref dsMyWin, mySql);

            string AdminLevel = Session["AdminLevel"].ToString();

            // Types with no stakes in the draw return no row, so their links keep the "0" that
            // tmplshow wrote.
            for (int i = 0; i < dsMyWin.Tables[0].Rows.Count; i++)
            {
                DataRow drCaption = dsMyWin.Tables[0].Rows[i];
                tmjeshow(AdminLevel, drCaption["TmTypeCaption"].ToString(), drCaption["tmje"].ToString(), drCaption["Chip_Number"].ToString(), drCaption["TmTypeId"].ToString(), ltype, pct, lSubShow);
            }
            dsMyWin.Clear();
            dsMyWin.Dispose();
            return true;
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }

    /// <summary>
    /// Builds one TableA row per class setting of the company, holding the class name and the six
    /// offsets B to G. Each label ID is 'TmPlB' to 'TmPlG' plus the class id, which is how
    /// ButOk_Click reads the offsets back. The method has no catch of its own, so an error here
    /// falls into Page_Load's handlers and the board is not filled.
    /// </summary>
    private void PlDiffShow()
    {
        string vwhere;
        // These are the same fourteen class ids that Page_Load passes to tmplshow.
        vwhere = "tmClassId ='08' or tmClassId ='11' or tmClassId ='10' or tmClassId ='09' or tmClassId ='12' or tmClassId ='25' or tmClassId ='38' or tmClassId ='39'  or tmClassId ='43' or tmClassId ='44' or tmClassId ='45' or tmClassId ='46'  or tmClassId ='47' or tmClassId ='48' ";

        // Offsets are rounded to three places in SQL and shown with '0.###', so 1.5 reads "1.5",
        // -0.25 reads "-0.25" and 2 reads "2".
        OleDbCommand myCommand = new OleDbCommand("SELECT  SysId, TmClassId, TmClassName,  CoNo,  TmSetupAuto, TmJe,Round(TmPlB,3) as TmPlB,Round(TmPlC,3) as TmPlC,Round(TmPlD,3) as TmPlD,Round(TmPlE,3) as TmPlE,Round(TmPlF,3) as TmPlF,Round(TmPlG,3) as TmPlG  FROM tmplsetupauto where (" + vwhere + ") and CoNo = '" + Session["CoNo"].ToString() + "'  Order by showid,TmClassId ", myConnection);
        OleDbDataReader myReader = myCommand.ExecuteReader();

        int i;

        i = 0;
        while (myReader.Read())
        {
            HtmlTableRow trRow = new HtmlTableRow();

            HtmlTableCell tcH1 = new HtmlTableCell();
            tcH1.Attributes.Add("class", "m_mem_ed");
            tcH1.InnerHtml = "" + myReader["TmClassName"].ToString() + "";
            // The name cell is numbered by row index, while the offset labels are named by class
            // id.
            tcH1.ID = "TmClassName" + i.ToString();
            trRow.Controls.Add(tcH1);

            tcH1 = new HtmlTableCell();
            tcH1.Align = "right";
            Label lblD1 = new Label();
            lblD1.ID = "TmPlB" + myReader["tmClassId"].ToString();
            lblD1.Width = Unit.Pixel(50);
            // Parse and ToString both use the server culture, so the text round-trips; a NULL
            // offset gives empty text, and the parse throws.
            lblD1.Text = decimal.Parse(myReader["TmPlB"].ToString()).ToString("0.###");
            tcH1.Controls.Add(lblD1);
            trRow.Controls.Add(tcH1);

            tcH1 = new HtmlTableCell();
            tcH1.Align = "right";
            lblD1 = new Label();
            lblD1.ID = "TmPlC" + myReader["tmClassId"].ToString();
            lblD1.Width = Unit.Pixel(50);
            lblD1.Text = decimal.Parse(myReader["TmPlC"].ToString()).ToString("0.###");
            tcH1.Controls.Add(lblD1);
            trRow.Controls.Add(tcH1);

            tcH1 = new HtmlTableCell();
            tcH1.Align = "right";
            lblD1 = new Label();
            lblD1.ID = "TmPlD" + myReader["tmClassId"].ToString();
            lblD1.Width = Unit.Pixel(50);
            lblD1.Text = decimal.Parse(myReader["TmPlD"].ToString()).ToString("0.###");
            tcH1.Controls.Add(lblD1);
            trRow.Controls.Add(tcH1);

            tcH1 = new HtmlTableCell();
            tcH1.Align = "right";
            lblD1 = new Label();
            lblD1.ID = "TmPlE" + myReader["tmClassId"].ToString();
            lblD1.Width = Unit.Pixel(50);
            lblD1.Text = decimal.Parse(myReader["TmPlE"].ToString()).ToString("0.###");
            tcH1.Controls.Add(lblD1);
            trRow.Controls.Add(tcH1);

            tcH1 = new HtmlTableCell();
            tcH1.Align = "right";
            lblD1 = new Label();
            lblD1.ID = "TmPlF" + myReader["tmClassId"].ToString();
            lblD1.Width = Unit.Pixel(50);
            lblD1.Text = decimal.Parse(myReader["TmPlF"].ToString()).ToString("0.###");
            tcH1.Controls.Add(lblD1);
            trRow.Controls.Add(tcH1);

            tcH1 = new HtmlTableCell();
            tcH1.Align = "right";
            lblD1 = new Label();
            lblD1.ID = "TmPlG" + myReader["tmClassId"].ToString();
            lblD1.Width = Unit.Pixel(50);
            lblD1.Text = decimal.Parse(myReader["TmPlG"].ToString()).ToString("0.###");
            tcH1.Controls.Add(lblD1);
            trRow.Controls.Add(tcH1);

            trRow.Attributes.Add("class", "m_rig");
            trRow.Attributes.Add("onmousedown", "light_bar(this,'clk')");
            trRow.Attributes.Add("onmouseover", "light_bar(this,'ovr')");
            trRow.Attributes.Add("onmouseout", "light_bar(this,'out')");

            // Inserting at i + 1 keeps row 0 of TableA first and adds the new rows in query order:
            // showid, then class id.
            TableA.Rows.Insert(i + 1, trRow);

            i = i + 1;
        }

        myReader.Close();
    }

    /// <summary>
    /// Fills the odds cell of each type in one class from the view for the current ltype, and
    /// resets each type's chip link to "0". Classes 10, 11, 38, 39 and 43 to 48 also get their
    /// second rate, TmTypePlA, drawn into the cell whose caption ends in 'A'. An error becomes an
    /// alert and ends the class early, while rows already drawn keep their values.
    /// </summary>
    private void tmplshow(string tmClassId)
    {
        OleDbDataReader myReader = null;
        try
        {
            // This default view also serves any ltype outside LA to LG.
            string mytmTypeView1 = "v_tmtype_a";
            string ltype = Request.QueryString["ltype"].ToString();
            string pct = Request.QueryString["pct"].ToString();
            string SubShow = Session["SubShow"].ToString();

            HyperLink HLName;

            switch (ltype)
            {
                case "LA":
                    mytmTypeView1 = "v_tmtype_a";
                    break;
                case "LB":
                    mytmTypeView1 = "v_tmtype_b";
                    break;
                case "LC":
                    mytmTypeView1 = "v_tmtype_c";
                    break;
                case "LD":
                    mytmTypeView1 = "v_tmtype_d";
                    break;
                case "LE":
                    mytmTypeView1 = "v_tmtype_e";
                    break;
                case "LF":
                    mytmTypeView1 = "v_tmtype_f";
                    break;
                case "LG":
                    mytmTypeView1 = "v_tmtype_g";
                    break;
            }

            OleDbCommand myCommand = new OleDbCommand("SELECT  TmTypeCaption,tmje,tmNumber,TmTypePl, TmTypePla,  TmTypeId, TmClassId,TmTypeStop   FROM  " + mytmTypeView1 + " WHERE tmClassId ='" + tmClassId + "'  and  cono ='" + Session["CoNo"] + "'  ORDER By TmTypeCaption ", myConnection);

            string ldecimal;

            // ldecimal is the step that the +/- links pass to addition: 0.1 for classes 25, 38, 39
            // and 43 to 48, and 1 otherwise.
            ldecimal="1";
            switch (tmClassId)
            {
                case "25":
                    ldecimal="0.1";
                    break;
                case "38":                    
                    ldecimal="0.1";
                    break;
                case "39":
                    ldecimal = "0.1";
                    break;
                case "43":
                    ldecimal = "0.1";
                    break;
                case "44":
                    ldecimal = "0.1";
                    break;
                case "45":
                    ldecimal = "0.1";
                    break;
                case "46":
                    ldecimal = "0.1";
                    break;
                case "47":
                    ldecimal = "0.1";
                    break;
                case "48":
                    ldecimal = "0.1";
                    break;
                default:
                    ldecimal="1";
                    break;
            }

            myReader = myCommand.ExecuteReader();

            string AdminLevel;

            AdminLevel = Session["AdminLevel"].ToString();

            while (myReader.Read())
            {
                // A caption with no matching HL control gives null here, and the next line throws,
                // which skips the rest of this class.
                HLName = (HyperLink)FindControl("HL" + myReader["TmTypeCaption"].ToString());
                HLName.Text = "0";
                
                // The rate is cut to at most three decimals for display; for example, 41.500 shows
                // as "41.5".
                plValueBrowse(AdminLevel, myReader["TmTypeCaption"].ToString(), myReader["TmTypeStop"].ToString(), decimal.Parse(myReader["TmTypePl"].ToString()).ToString("0.###"), ldecimal);

                //当类别为生肖_连肖
                if (tmClassId == "11" || tmClassId == "10")
                {
                    // The 'A' suffix targets a second cell, TS<caption>A; ButOk_Click later reads
                    // a trailing 'A' as a request for TmplUpdateA. The SELECT names the column
                    // TmTypePla, and the reader still finds it because name lookup falls back to a
                    // case-insensitive match.
                    plValueBrowse(AdminLevel, myReader["TmTypeCaption"].ToString()+"A", myReader["TmTypeStop"].ToString(), decimal.Parse(myReader["TmTypePlA"].ToString()).ToString("0.###"), ldecimal);
                }

                if (tmClassId == "38" || tmClassId == "39" || tmClassId == "43" || tmClassId == "44" || tmClassId == "45" || tmClassId == "46" || tmClassId == "47" || tmClassId == "48")
                {
                    // Same second-rate drawing as above, for classes 38, 39 and 43 to 48.
                    plValueBrowse(AdminLevel, myReader["TmTypeCaption"].ToString() + "A", myReader["TmTypeStop"].ToString(), decimal.Parse(myReader["TmTypePlA"].ToString()).ToString("0.###"), ldecimal);
                }
            }

            myReader.Close();
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            // Also closes a reader that an exception left open; closing it again after the Close
            // above has no effect.
            if (myReader != null) myReader.Close();
        }
    }

    /// <summary>
    /// Rewrites the cell TS&lt;caption&gt; with the rate. Level 0 gets an editable block with a
    /// span, an input and +/- links, while other levels get a plain cell. lPlValue is written as-is
    /// into the links as the step, and the callers pass "1" or "0.1".
    /// </summary>
    private void plValueBrowse(string AdminLevel, string TmCaption, string TmTypeStop, string TmTypePl, string lPlValue)
    {
        try
        {
            HtmlTableCell TScaption1;
            // A missing TS cell gives null, and the assignment below throws into the general
            // catch, which only shows an alert.
            TScaption1 = (HtmlTableCell)FindControl("TS" + TmCaption );

            // The caption is encoded for HTML attributes (the element ids); for the addition calls
            // it is JavaScript-string encoded, then percent-encoded, then attribute-encoded; the
            // rate is encoded as HTML text.
            string lCaptionAttr = HttpUtility.HtmlAttributeEncode(TmCaption);
            string lCaptionScript = HttpUtility.HtmlAttributeEncode(Uri.EscapeDataString(HttpUtility.JavaScriptStringEncode(TmCaption)));
            string lPlText = HttpUtility.HtmlEncode(TmTypePl);

            if (AdminLevel == "0")
            {
                // TmTypeStop "1" changes only the span class to Show_PlStop; the edit box and
                // buttons stay in place.
                if (TmTypeStop == "1")
                {
                    // With caption "05A" and step 0.1, this yields span Lab05A, input
                    // TxtEditPl05A, and links addition('05A',0.1) and addition('05A',-0.1).
                    TScaption1.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + lCaptionAttr + "\" class=\"Show_PlStop\">" + lPlText + "</span></td><td ><input  id=\"TxtEditPl" + lCaptionAttr + "\" type=\"text\" style=\"WIDTH: 35px\" /></td><td ><A href=\"javascript:addition('" + lCaptionScript + "'," + lPlValue + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + lCaptionScript + "',-" + lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
                }
                else
                {
                    TScaption1.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + lCaptionAttr + "\" class=\"show_Pl\">" + lPlText + "</span></td><td ><input  id=\"TxtEditPl" + lCaptionAttr + "\" type=\"text\" style=\"WIDTH: 35px\" /></td><td ><A href=\"javascript:addition('" + lCaptionScript + "'," + lPlValue + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + lCaptionScript + "',-" + lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
                }
            }
            else
            {
                // Non-zero levels get only the rate text, with no ids, input or links.
                TScaption1.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td class=\"show_Pl\">" + lPlText + "</td></tr></table>";
            }
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }

    /// <summary>
    /// Writes one type's stake figures into its HL&lt;caption&gt; link and sets where it leads.
    /// lpct picks the text: "1" shows the count only, "2" the sum only, and "0" or anything else
    /// shows count/sum; for example, 12 and 350 give "12/350".
    /// </summary>
    private void tmjeshow(string AdminLevel, string TmCaption, string vtmje, string vtmNumber, string vTmTypeId, string ltype, string lpct, string lSubShow)
    {
        try
        {
            HyperLink HLName;

            HLName = (HyperLink)FindControl("HL" + TmCaption);

            switch (lpct)
            {
                case "0":
                    HLName.Text = vtmNumber + "/" + vtmje;
                    break;
                case "1":
                    HLName.Text = vtmNumber;
                    break;
                case "2":
                    HLName.Text = vtmje;
                    break;
                default:
                    HLName.Text = vtmNumber + "/" + vtmje;
                    break;
            }
            // With SubShow "1", a non-zero level gets plain text; level 0 always keeps the link.
            if (lSubShow == "1" && AdminLevel != "0")
            {
                HLName.NavigateUrl = "";
            }
            else
            {
                // Both values are URL-encoded into the query string, so ztoday_chip.aspx receives
                // the type id and the current ltype.
                HLName.NavigateUrl = "ztoday_chip.aspx?TmTypeId=" + HttpUtility.UrlEncode(vTmTypeId) + "&ltype=" + HttpUtility.UrlEncode(ltype);
            }
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }

    /// <summary>
    /// Handles the submit button on a postback, after Page_Load has rebuilt the offset labels and
    /// closed the connection. It runs one update per WagerTxt item, in order. An item that fails
    /// inside TmplUpdate or TmplUpdateA shows its own alert and clears lSaved, while later items
    /// still run.
    /// </summary>
    protected void ButOk_Click(object sender, EventArgs e)
    {
        try
        {
            // Only level 0 can save; for any other level the click does nothing, and Page_Load has
            // already hidden the setup table.
            if (Session["AdminLevel"].ToString() != "0")
            {
                return;
            }

            string AdminLevel = Session["AdminLevel"].ToString();

            string[] mydata = new string[0];
            string[] mydata1 = new string[0];

            string Svalue = WagerTxt.Value;

            // For example, '08@01$42.5;05A$B9.8;#' splits into the segment '08@01$42.5;05A$B9.8;'
            // and an empty tail, which is skipped.
            mydata = Svalue.Split('#');
            string TmClassId, TmType, TmCaption, PlAValue, TmPl, PlBValue, PlCValue, PlDValue, PlEValue, PlFValue, PlGValue;

            TmClassId = "";
            TmType = "";
            TmCaption = "";
            PlAValue = "";
            TmPl = "";
            PlBValue = "";
            PlCValue = "";
            PlDValue = "";
            PlEValue = "";
            PlFValue = "";
            PlGValue = "";
            Label lblms;

            bool lSaved = true;
            // Opened here because Page_Load closed it before this handler ran.
            myConnection.Open();
            string ltype = Request.QueryString["ltype"].ToString();
            foreach (string tmp in mydata)
            {
                if (tmp != "")
                {
                    // A segment without '@' makes IndexOf return -1, and Substring throws; the
                    // outer catch then shows an alert and skips all remaining items, while updates
                    // already run stay in the database.
                    TmClassId = tmp.Substring(0, tmp.IndexOf("@"));
                    //冠军类型
                    if (TmClassId == "AA")
                    {
                        // The class id "AA" is stored and looked up as "01".
                        TmClassId="01";
                    }
                    if (ButPlValue.Checked)
                    {
                        // PlAValue is declared outside the loop and is never reset. With the box
                        // unchecked it stays "", and the updates change only one column.
                        PlAValue = "0";
                        // These labels are the ones PlDiffShow recreated for this request and hold
                        // the offsets as shown, such as "-0.5"; a class with no row there has no
                        // label, so lblms is null and the next line throws into the outer catch.
                        lblms = (Label)FindControl("TmPlB" + TmClassId);
                        PlBValue = lblms.Text;
                        lblms = (Label)FindControl("TmPlC" + TmClassId);
                        PlCValue = lblms.Text;
                        lblms = (Label)FindControl("TmPlD" + TmClassId);
                        PlDValue = lblms.Text;
                        lblms = (Label)FindControl("TmPlE" + TmClassId);
                        PlEValue = lblms.Text;
                        lblms = (Label)FindControl("TmPlF" + TmClassId);
                        PlFValue = lblms.Text;
                        lblms = (Label)FindControl("TmPlG" + TmClassId);
                        PlGValue = lblms.Text;
                    }

                    // For '08@01$42.5;05A$B9.8;' this is '01$42.5;05A$B9.8;', which is split below
                    // into '01$42.5', '05A$B9.8' and an empty last item.
                    TmType = tmp.Substring(tmp.IndexOf("@") + 1);

                    mydata1 = TmType.Split(';');

                    foreach (string tmp1 in mydata1)
                    {
                        if (tmp1 != "")
                        {
                            // Text before '$' is the caption and text after it is the rate
                            // command, so '01$42.5' gives caption "01" and rate "42.5"; an empty
                            // caption makes the Length - 1 Substring below throw into the outer
                            // catch.
                            TmCaption = tmp1.Substring(0, tmp1.IndexOf("$"));
                            TmPl = tmp1.Substring(tmp1.IndexOf("$") + 1);
                            //判断最后一个字符
                            if (TmCaption.Substring(TmCaption.Length-1) =="A")
                            {
                                // A trailing 'A' addresses the type's second rate, so '05A'
                                // updates caption "05" through TmplUpdateA; &= keeps lSaved false
                                // once any update fails.
                                lSaved &= TmplUpdateA(AdminLevel, TmClassId, TmCaption.Remove(TmCaption.Length - 1), ltype, TmPl, PlAValue, PlBValue, PlCValue, PlDValue, PlEValue, PlFValue, PlGValue);
                            }
                            else
                            {
                                lSaved &= TmplUpdate(AdminLevel, TmClassId, TmCaption, ltype, TmPl, PlAValue, PlBValue, PlCValue, PlDValue, PlEValue, PlFValue, PlGValue);
                            }                          
                        }
                    }
                }
            }

            myConnection.Close();

            // The success alert appears only if every update returned true; failed updates have
            // already shown their own alerts.
            if (lSaved)
            {
                Response.Write("<script>alert('提示信息！赔率提交完成！')</script>");
            }
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            myConnection.Close();
        }
    }

    /// <summary>
    /// Writes the second rate of one type (the TmTypePlA columns) or its stop flags, then redraws
    /// its 'A' cell. TmPl is either a plain number or a letter command: a leading 'A' stops the
    /// type on all seven levels, and a leading 'B' reopens it. On any exception, including an empty
    /// TmPl, it shows an alert and returns false.
    /// </summary>
    private bool TmplUpdateA(string AdminLevel, string tmClassId, string TmCaption, string vTmType, string TmPl, string lPlAValue, string lPlBValue, string lPlCValue, string lPlDValue, string lPlEValue, string lPlFValue, string lPlGValue)
    {
        try
        {
            string updatecolumn,  mysql;
            OleDbCommand myCommand;
            string myupdate;

            // With an ltype outside LA to LG, updatecolumn stays on the base column and mysql
            // stays empty.
            updatecolumn = "TmTypePlA";

            mysql = "";

            //赔率设置
            switch (vTmType)
            {
                case "LA":
                    updatecolumn = "TmTypePlA";
                    // For LA the entered rate is the base, and each other level is base plus its
                    // offset; with offsets B -0.5 and C -1, entering 40 writes 40, 39.5 and 39.
                    mysql = "TmTypePlA =" + TmPl + ",TmTypePlA_b =" + TmPl + "+(" + lPlBValue + "),TmTypePlA_c =" + TmPl + "+(" + lPlCValue + "),TmTypePlA_d =" + TmPl + "+(" + lPlDValue + "),TmTypePlA_e =" + TmPl + "+(" + lPlEValue + "),TmTypePlA_f =" + TmPl + "+(" + lPlFValue + "),TmTypePlA_g =" + TmPl + "+(" + lPlGValue + ") ";
                    break;
                case "LB":
                    updatecolumn = "TmTypePlA_b";
                    // For LB to LG the entered rate belongs to that level: the base becomes rate
                    // minus that level's offset, and each level gets rate plus (its offset minus
                    // that offset). Under LB with B -0.5, C -1 and rate 40, this gives base 40.5,
                    // _b 40 and _c 39.5.
                    mysql = "TmTypePlA =" + TmPl + "-(" + lPlBValue + "),TmTypePlA_b =" + TmPl + "+(" + lPlBValue + "-" + lPlBValue + "),TmTypePlA_c =" + TmPl + "+(" + lPlCValue + "-" + lPlBValue + "),TmTypePlA_d =" + TmPl + "+(" + lPlDValue + "-" + lPlBValue + "),TmTypePlA_E =" + TmPl + "+(" + lPlEValue + "-" + lPlBValue + "),TmTypePlA_F =" + TmPl + "+(" + lPlFValue + "-" + lPlBValue + "),TmTypePlA_G =" + TmPl + "+(" + lPlGValue + "-" + lPlBValue + ") ";
                    break;
                case "LC":
                    updatecolumn = "TmTypePlA_c";
                    mysql = "TmTypePlA =" + TmPl + "-(" + lPlCValue + "),TmTypePlA_b =" + TmPl + "+(" + lPlBValue + "-" + lPlCValue + "),TmTypePlA_c =" + TmPl + "+(" + lPlCValue + "-" + lPlCValue + "),TmTypePlA_d =" + TmPl + "+(" + lPlDValue + "-" + lPlCValue + "),TmTypePlA_E =" + TmPl + "+(" + lPlEValue + "-" + lPlCValue + "),TmTypePlA_F =" + TmPl + "+(" + lPlFValue + "-" + lPlCValue + "),TmTypePlA_G =" + TmPl + "+(" + lPlGValue + "-" + lPlCValue + ") ";
                    break;
                case "LD":
                    updatecolumn = "TmTypePlA_d";
                    mysql = "TmTypePlA =" + TmPl + "-(" + lPlDValue + "),TmTypePlA_b =" + TmPl + "+(" + lPlBValue + "-" + lPlDValue + "),TmTypePlA_c =" + TmPl + "+(" + lPlCValue + "-" + lPlDValue + "),TmTypePlA_d =" + TmPl + "+(" + lPlDValue + "-" + lPlDValue + "),TmTypePlA_E =" + TmPl + "+(" + lPlEValue + "-" + lPlDValue + "),TmTypePlA_F =" + TmPl + "+(" + lPlFValue + "-" + lPlDValue + "),TmTypePlA_G =" + TmPl + "+(" + lPlGValue + "-" + lPlDValue + ") ";
                    break;
                case "LE":
                    updatecolumn = "TmTypePlA_E";
                    mysql = "TmTypePlA =" + TmPl + "-(" + lPlEValue + "),TmTypePlA_b =" + TmPl + "+(" + lPlBValue + "-" + lPlEValue + "),TmTypePlA_c =" + TmPl + "+(" + lPlCValue + "-" + lPlEValue + "),TmTypePlA_d =" + TmPl + "+(" + lPlDValue + "-" + lPlEValue + "),TmTypePlA_E =" + TmPl + "+(" + lPlEValue + "-" + lPlEValue + "),TmTypePlA_F =" + TmPl + "+(" + lPlFValue + "-" + lPlEValue + "),TmTypePlA_G =" + TmPl + "+(" + lPlGValue + "-" + lPlEValue + ") ";
                    break;
                case "LF":
                    updatecolumn = "TmTypePlA_F";
                    mysql = "TmTypePlA =" + TmPl + "-(" + lPlFValue + "),TmTypePlA_b =" + TmPl + "+(" + lPlBValue + "-" + lPlFValue + "),TmTypePlA_c =" + TmPl + "+(" + lPlCValue + "-" + lPlFValue + "),TmTypePlA_d =" + TmPl + "+(" + lPlDValue + "-" + lPlFValue + "),TmTypePlA_E =" + TmPl + "+(" + lPlEValue + "-" + lPlFValue + "),TmTypePlA_F =" + TmPl + "+(" + lPlFValue + "-" + lPlFValue + "),TmTypePlA_G =" + TmPl + "+(" + lPlGValue + "-" + lPlFValue + ") ";
                    break;
                case "LG":
                    updatecolumn = "TmTypePlA_G";
                    mysql = "TmTypePlA =" + TmPl + "-(" + lPlGValue + "),TmTypePlA_b =" + TmPl + "+(" + lPlBValue + "-" + lPlGValue + "),TmTypePlA_c =" + TmPl + "+(" + lPlCValue + "-" + lPlGValue + "),TmTypePlA_d =" + TmPl + "+(" + lPlDValue + "-" + lPlGValue + "),TmTypePlA_E =" + TmPl + "+(" + lPlEValue + "-" + lPlGValue + "),TmTypePlA_F =" + TmPl + "+(" + lPlFValue + "-" + lPlGValue + "),TmTypePlA_G =" + TmPl + "+(" + lPlGValue + "-" + lPlGValue + ") ";
                    break;
            }

            //判断A，关闭A以下级数 开启同上
            myupdate = "";

            string AStop;
            string ldecimal;

            AStop = "0";
            // Only the first character is checked, case-insensitively, so 'a9.8' also stops the
            // type.
            switch (TmPl.Substring(0, 1).ToUpper())
            {
                case "A":
                     // Stop and reopen write the TmTypeStop to TmTypeStop_G flags, the same ones
                     // TmplUpdate writes, and change no rate; the number after the letter is used
                     // only to redraw the cell.
                     myupdate = "update tmtype  set TmTypeStop = 1,TmTypeStop_B = 1,TmTypeStop_C = 1,TmTypeStop_D = 1, TmTypeStop_E = 1,TmTypeStop_F = 1,TmTypeStop_G = 1  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                     AStop = "1";
                     TmPl = TmPl.Substring(1);
                    break;
                case "B":
                    myupdate = "update tmtype  set TmTypeStop = 0,TmTypeStop_B = 0,TmTypeStop_C = 0,TmTypeStop_D = 0, TmTypeStop_E = 0,TmTypeStop_F = 0,TmTypeStop_G = 0  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    AStop = "0";
                    TmPl = TmPl.Substring(1);
                    break;
            }
            if (myupdate == "")
            {
                // The result is discarded; the call only makes a TmPl that is not a plain signed
                // decimal, such as '4,2' or '1e3', throw into the catch before it goes into the
                // SQL text, while '42.5' and '-1' pass.
                decimal.Parse(TmPl, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture);
                //和更改
                if (lPlAValue == "0")
                {
                    // PlAValue "0" comes from the checked ButPlValue box, and this statement
                    // writes all seven levels through mysql.
                    myupdate = "update tmtype  set " + mysql + " where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                }
                else
                {
                    // Otherwise only the column for the current ltype is set to the entered rate,
                    // and the other levels keep their values.
                    myupdate = "update tmtype  set " + updatecolumn + " =" + TmPl + "  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                }
            }

            myCommand = new OleDbCommand(myupdate, myConnection);
            // OleDb binds ? placeholders by position, so these three must stay in WHERE-clause
            // order; their names are ignored.
            myCommand.Parameters.AddWithValue("@TmTypeCaption", TmCaption);
            myCommand.Parameters.AddWithValue("@tmClassId", tmClassId);
            myCommand.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));
            // When no row matches, nothing is redrawn, yet the method still returns true.
            if (myCommand.ExecuteNonQuery() > 0)
            {
                // The step is the one tmplshow uses: 0.1 for classes 25, 38, 39 and 43 to 48, else 1.
                ldecimal = Array.IndexOf(new string[] { "25", "38", "39", "43", "44", "45", "46", "47", "48" }, tmClassId) >= 0 ? "0.1" : "1";

                // The cell is redrawn with the stop state just written ("1" after 'A', otherwise
                // "0") and with the rate text minus its letter.
                plValueBrowse(AdminLevel, TmCaption + "A", AStop, TmPl, ldecimal);
            }

            return true;
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }

    /// <summary>
    /// Follows the same flow as TmplUpdateA, but for a type's main rate: it writes columns TmTypePl
    /// to TmTypePl_G and redraws the cell under the bare caption. It uses the same 'A'/'B' stop
    /// commands, number check and level arithmetic.
    /// </summary>
    private bool TmplUpdate(string AdminLevel, string tmClassId, string TmCaption, string vTmType, string TmPl, string lPlAValue, string lPlBValue, string lPlCValue, string lPlDValue, string lPlEValue, string lPlFValue, string lPlGValue)
    {
        try
        {
            string updatecolumn, mysql;
            OleDbCommand myCommand;
            string myupdate;

            updatecolumn = "TmTypePl";

            mysql = "";

            //赔率设置
            switch (vTmType)
            {
                case "LA":
                    updatecolumn = "TmTypePl";
                    mysql = "TmTypePl =" + TmPl + ",TmTypePl_b =" + TmPl + "+(" + lPlBValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "),TmTypePl_e =" + TmPl + "+(" + lPlEValue + "),TmTypePl_f =" + TmPl + "+(" + lPlFValue + "),TmTypePl_g =" + TmPl + "+(" + lPlGValue + ") ";
                    break;
                case "LB":
                    updatecolumn = "TmTypePl_b";
                    mysql = "TmTypePl =" + TmPl + "-(" + lPlBValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlBValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlBValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlBValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlBValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlBValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlBValue + ") ";
                    break;
                case "LC":
                    updatecolumn = "TmTypePl_c";
                    mysql = "TmTypePl =" + TmPl + "-(" + lPlCValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlCValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlCValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlCValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlCValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlCValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlCValue + ") ";
                    break;
                case "LD":
                    updatecolumn = "TmTypePl_d";
                    mysql = "TmTypePl =" + TmPl + "-(" + lPlDValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlDValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlDValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlDValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlDValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlDValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlDValue + ") ";
                    break;
                case "LE":
                    updatecolumn = "TmTypePl_E";
                    mysql = "TmTypePl =" + TmPl + "-(" + lPlEValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlEValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlEValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlEValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlEValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlEValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlEValue + ") ";
                    break;
                case "LF":
                    updatecolumn = "TmTypePl_F";
                    mysql = "TmTypePl =" + TmPl + "-(" + lPlFValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlFValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlFValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlFValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlFValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlFValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlFValue + ") ";
                    break;
                case "LG":
                    updatecolumn = "TmTypePl_G";
                    mysql = "TmTypePl =" + TmPl + "-(" + lPlGValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlGValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlGValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlGValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlGValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlGValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlGValue + ") ";
                    break;
            }

            //判断A，关闭A以下级数 开启同上
            myupdate = "";
            
            string AStop;

            AStop = "0";
            switch (TmPl.Substring(0, 1).ToUpper())
            {
                case "A":
                     myupdate = "update tmtype  set TmTypeStop = 1,TmTypeStop_B = 1,TmTypeStop_C = 1,TmTypeStop_D = 1, TmTypeStop_E = 1,TmTypeStop_F = 1,TmTypeStop_G = 1  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                     AStop = "1";
                     TmPl = TmPl.Substring(1);
                    break;
                case "B":
                    myupdate = "update tmtype  set TmTypeStop = 0,TmTypeStop_B = 0,TmTypeStop_C = 0,TmTypeStop_D = 0, TmTypeStop_E = 0,TmTypeStop_F = 0,TmTypeStop_G = 0  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    AStop = "0";
                    TmPl = TmPl.Substring(1);
                    break;
            }
            if (myupdate == "")
            {
                decimal.Parse(TmPl, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture);
                //和更改
                if (lPlAValue == "0")
                {
                    myupdate = "update tmtype  set " + mysql + " where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                }
                else
                {
                    myupdate = "update tmtype  set " + updatecolumn + " =" + TmPl + "  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                }
            }

            myCommand = new OleDbCommand(myupdate, myConnection);
            myCommand.Parameters.AddWithValue("@TmTypeCaption", TmCaption);
            myCommand.Parameters.AddWithValue("@tmClassId", tmClassId);
            myCommand.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));
            if (myCommand.ExecuteNonQuery() > 0)
            {

                string ldecimal;

                ldecimal="1";
                // Uses the same step rule as tmplshow, so the redrawn +/- links keep the step they
                // had.
                switch (tmClassId)
                {
                    case "25":
                        ldecimal="0.1";
                        break;
                    case "38":
                        ldecimal="0.1";
                        break;
                    case "39":
                        ldecimal = "0.1";
                        break;
                    case "43":
                        ldecimal = "0.1";
                        break;
                    case "44":
                        ldecimal = "0.1";
                        break;
                    case "45":
                        ldecimal = "0.1";
                        break;
                    case "46":
                        ldecimal = "0.1";
                        break;
                    case "47":
                        ldecimal = "0.1";
                        break;
                    case "48":
                        ldecimal = "0.1";
                        break;
                    default:
                        ldecimal="1";
                        break;
                }

                // Redraws the main cell TS<caption>, whereas TmplUpdateA redraws TS<caption>A.
                plValueBrowse(AdminLevel, TmCaption, AStop, TmPl, ldecimal);
            }

            return true;
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }
}
