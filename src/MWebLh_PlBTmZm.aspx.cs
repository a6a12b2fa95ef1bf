using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class TmPlAdminPage : System.Web.UI.Page
{

    /// <summary>
    /// Shared by every data method here. Page_Load creates it on each request and opens it only for
    /// admins, or while TmStop is "play". ButOk_Click must open it again because Page_Load has
    /// already closed it before any click handler runs.
    /// </summary>
    OleDbConnection myConnection;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            //设定连接字符串
            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());

            // The login check gets the connection string on its own. When the check fails the
            // method returns at once, and the finally block then closes a connection that was
            // never opened, which OleDbConnection allows.
            SystemItemClass CSystemItemClass = new SystemItemClass(Application["TimeZone"].ToString());
            CSystemItemClass.SqlConn = Application["MySqlConn"].ToString();

            if (!(CSystemItemClass.Manage_Login_Verification(this.Page, Application["ManageLogoutUrl"].ToString()))) {
                return;
            }

            // The current time is shown in the application's time zone as month-day hour:minute.
            // The draw name and date come from session values that must already be set; a missing
            // key makes ToString throw, and the error ends up in the generic catch as an alert.
            LabNowDate.Text = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("MM-dd HH:mm");
            LabtmwinnoA.InnerHtml = Session["tmwinName"].ToString();
            LabtmwinnoB.InnerHtml = Session["tmwinName"].ToString();
            DateTime tmwindate = DateTime.Parse(Session["tmwindate"].ToString());
            LabtmwindateA.InnerHtml = tmwindate.ToString("MM-dd") + "<br>" + tmwindate.ToString("HH:mm");
            LabtmwindateB.InnerHtml = LabtmwindateA.InnerHtml;


            // Only AdminLevel "0" keeps the setup panel and the difference table. Other levels
            // still see the bet lists, but only while TmStop is "play"; otherwise the method
            // leaves before the database is opened.
            if (Session["AdminLevel"].ToString() != "0")
            {
                //非管理员操作
                TSetupPl.Visible = false;
                TableA.Visible = false;
                if (Session["TmStop"].ToString() != "play")
                {
                    glist_table.Visible = false;
                    glist_table_zm.Visible = false;
                    return;
                }
            }

            myConnection.Open();

            // The difference table is rebuilt on every request, postbacks included. Its Labels are
            // created in code, and ButOk_Click finds them by ID (TmPlB41 and so on) to read the
            // offsets, so without this call those lookups would find nothing.
            if (Session["AdminLevel"].ToString() == "0")
            {
                PlDiffShow();
            }


            // Order matters here. tmplshow first resets every bet link to "0" and draws the odds
            // cells, then Chip_Money_Get overwrites only the items that have bets, so items
            // without bets keep showing "0".
            if (!(Page.IsPostBack))
            {

                tmplshow("41", "A");
                tmplshow("42", "B");

                Chip_Money_Get("41", "A");
                Chip_Money_Get("42", "B");


                // Each call binds the Cont_ links of one tmcombo group. The first three match the
                // link by the Tmvalue column, the last by Tmid.
                TmPropertyshow("tmpropertytype", "Tmvalue");
                TmPropertyshow("TmQianHou", "Tmvalue");
                TmPropertyshow("wx", "Tmvalue");
                TmPropertyshow("tmproperty", "Tmid");
            }
            myConnection.Close();
        }
        catch (OleDbException ex)
        {
            // Both catches turn the exception message into a browser alert. Single quotes and CRLF
            // line breaks become spaces so the text fits inside the quoted script string.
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
    /// 显示合计当前下注数值
    /// </summary>
    /// <returns></returns>
    private bool Chip_Money_Get(string vtmClassId, string vtmClass)
    {
        try
        {
            // Both query string values and SubShow are required. A missing one throws, the generic
            // catch shows an alert, and the method returns false with no totals drawn.
            string ltype = Request.QueryString["ltype"].ToString();
            string pct = Request.QueryString["pct"].ToString();
            string SubShow = Session["SubShow"].ToString();


            ClsDataManage CClsDataManage = new ClsDataManage(Application["TimeZone"].ToString());
            CClsDataManage.SetMyConnection = myConnection;
            string sqlwhere;

            // Sums bet count and amount per item for the session's draw number, company and class.
            // Rows are limited to class_id values starting with the session's class_id, and one
            // row per TmTypeId comes back in id order.
            sqlwhere = "SELECT   TmTypeId,sum( Chip_Number) as Chip_Number,sum(tmje) as tmje , TmTypeCaption   FROM v_tmwinchipsum WHERE  tmDateNo =" + Session["tmwinno"] + " and CoNo='" + Session["CoNo"] + "' and tmClassId ='" + vtmClassId + "'  and class_id like '" + Session["class_id"] + "%' group by tmDateNo,TmTypeId,TmTypeCaption   ORDER BY TmTypeId ";


            DataSet ds = new DataSet();
            CClsDataManage.GetDataSet(this.Page, ref ds, sqlwhere);
            string AdminLevel = Session["AdminLevel"].ToString();

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow row = ds.Tables[0].Rows[i];
                // The class letter is put before the caption, so caption X of class 41 targets the
                // link HLAX; tmjeshow then writes the count and amount into it.
                tmjeshow(AdminLevel, vtmClass + row["TmTypeCaption"].ToString(), row["tmje"].ToString(), row["Chip_Number"].ToString(), row["TmTypeId"].ToString(), ltype, pct, SubShow);
            }
            ds.Clear();
            ds.Dispose();
            return true;
        }
        catch (OleDbException ex) {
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
    /// 设定信息表
    /// </summary>
    /// <param name="tmClassId">种类</param>
    private void tmplshow(string tmClassId, string vtmClass)
    {
        OleDbDataReader MyReader = null;
        try
        {
            string sqlView;
            // Any ltype other than LA to LG keeps this default view.
            sqlView = "v_tmtype_a";
            string ltype = Request.QueryString["ltype"].ToString();
            string pct = Request.QueryString["pct"].ToString();
            string SubShow = Session["SubShow"].ToString();
            switch (ltype)
            {
                case "LA":
                    sqlView = "v_tmtype_a";
                    break;
                case "LB":
                    sqlView = "v_tmtype_b";
                    break;
                case "LC":
                    sqlView = "v_tmtype_c";
                    break;
                case "LD":
                    sqlView = "v_tmtype_d";
                    break;
                case "LE":
                    sqlView = "v_tmtype_e";
                    break;
                case "LF":
                    sqlView = "v_tmtype_f";
                    break;
                case "LG":
                    sqlView = "v_tmtype_g";
                    break;
            }
            OleDbCommand Mycommand = new OleDbCommand("SELECT  TmTypeCaption,tmje,tmNumber,TmTypePl, TmTypePla,  TmTypeId, TmClassId,TmTypeStop   FROM  " + sqlView + " WHERE tmClassId ='" + tmClassId + "'  and  cono ='" + Session["CoNo"] + "'  ORDER By TmTypeCaption ", myConnection);
            // Step used by the up and down arrows that plValueBrowse draws: 0.01 for every class
            // except 41, which moves by 0.5.
            string lPlValue = "0.01";
            if (tmClassId == "41")
            {
                lPlValue = "0.5";
            }
            MyReader = Mycommand.ExecuteReader();
            string AdminLevel = Session["AdminLevel"].ToString();

            while (MyReader.Read())
            {
                //设置文字信息
                HyperLink objText = (HyperLink)FindControl("HL" + vtmClass + MyReader["TmTypeCaption"].ToString());
                // Reset here before Chip_Money_Get fills in totals. A caption with no matching HL
                // control gives null, and the resulting exception ends the loop with an alert.
                objText.Text = "0";

                //下注列表中赔率颜色状态设定
                plValueBrowse(AdminLevel, vtmClass + MyReader["TmTypeCaption"].ToString(), MyReader["TmTypeStop"].ToString(), decimal.Parse(MyReader["TmTypePl"].ToString()).ToString("0.###"), lPlValue);
            }

            MyReader.Close();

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
            // Closing here again releases the reader even when an exception leaves the loop early;
            // closing an already closed reader does not throw.
            if (MyReader != null) MyReader.Close();
        }
    }

    /// <summary>
    /// 显示各盘口赔率差值
    /// </summary>
    private void PlDiffShow()
    {
        OleDbCommand Mycommand;
        string sqlWhere;
        // Only classes 41 and 42 are listed, the same two classes that Page_Load draws.
        sqlWhere = "tmClassId ='41' or tmClassId ='42'  ";

        // The six rounded columns are the per-line values that TmplUpdate uses as offsets. There
        // is no try block here, so errors reach Page_Load's catch, and the connection must already
        // be open.
        Mycommand = new OleDbCommand("SELECT  SysId, TmClassId, TmClassName,  CoNo,  TmSetupAuto, TmJe,Round(TmPlB,3) as TmPlB,Round(TmPlC,3) as TmPlC,Round(TmPlD,3) as TmPlD,Round(TmPlE,3) as TmPlE,Round(TmPlF,3) as TmPlF,Round(TmPlG,3) as TmPlG  FROM tmplsetupauto where (" + sqlWhere + ") and CoNo = '" + Session["CoNo"].ToString() + "'  Order by TmClassId ", myConnection);

        OleDbDataReader MyReader;
        MyReader = Mycommand.ExecuteReader();

        Label ltn;
        int iCounter;
        iCounter = 0;
        while (MyReader.Read())
        {
            HtmlTableRow odrRow;
            HtmlTableCell odcCell;
            odrRow = new HtmlTableRow();
            odcCell = new HtmlTableCell();
            odcCell.Attributes.Add("class", "m_mem_ed");
            odcCell.InnerHtml = "" + MyReader["TmClassName"].ToString() + "";
            odcCell.ID = "TmClassName" + iCounter;
            odrRow.Controls.Add(odcCell);
            odcCell = new HtmlTableCell();
            odcCell.Align = "right";
            ltn = new Label();
            // The Label ID joins the column name with the class id, e.g. TmPlC42. ButOk_Click
            // builds the same string to read the value, so both formats must stay in step.
            ltn.ID = "TmPlB" + MyReader["tmClassId"].ToString();
            ltn.Width = Unit.Pixel(50);
            ltn.Text = decimal.Parse(MyReader["TmPlB"].ToString()).ToString("0.###");
            odcCell.Controls.Add(ltn);
            odrRow.Controls.Add(odcCell);


            odcCell = new HtmlTableCell();
            odcCell.Align = "right";
            ltn = new Label();
            ltn.ID = "TmPlC" + MyReader["tmClassId"].ToString();
            ltn.Width = Unit.Pixel(50);
            ltn.Text = decimal.Parse(MyReader["TmPlC"].ToString()).ToString("0.###");
            odcCell.Controls.Add(ltn);
            odrRow.Controls.Add(odcCell);
            odcCell = new HtmlTableCell();
            odcCell.Align = "right";
            ltn = new Label();
            ltn.ID = "TmPlD" + MyReader["tmClassId"].ToString();
            ltn.Width = Unit.Pixel(50);
            ltn.Text = decimal.Parse(MyReader["TmPlD"].ToString()).ToString("0.###");
            odcCell.Controls.Add(ltn);
            odrRow.Controls.Add(odcCell);
            odcCell = new HtmlTableCell();
            odcCell.Align = "right";
            ltn = new Label();
            ltn.ID = "TmPlE" + MyReader["tmClassId"].ToString();
            ltn.Width = Unit.Pixel(50);
            ltn.Text = decimal.Parse(MyReader["TmPlE"].ToString()).ToString("0.###");
            odcCell.Controls.Add(ltn);
            odrRow.Controls.Add(odcCell);
            odcCell = new HtmlTableCell();
            odcCell.Align = "right";
            ltn = new Label();
            ltn.ID = "TmPlF" + MyReader["tmClassId"].ToString();
            ltn.Width = Unit.Pixel(50);
            ltn.Text = decimal.Parse(MyReader["TmPlF"].ToString()).ToString("0.###");
            odcCell.Controls.Add(ltn);
            odrRow.Controls.Add(odcCell);
            odcCell = new HtmlTableCell();
            odcCell.Align = "right";
            ltn = new Label();
            ltn.ID = "TmPlG" + MyReader["tmClassId"].ToString();
            ltn.Width = Unit.Pixel(50);
            ltn.Text = decimal.Parse(MyReader["TmPlG"].ToString()).ToString("0.###");
            odcCell.Controls.Add(ltn);
            odrRow.Controls.Add(odcCell);
            odrRow.Attributes.Add("class", "m_rig");
            odrRow.Attributes.Add("onmousedown", "light_bar(this,'clk')");
            odrRow.Attributes.Add("onmouseover", "light_bar(this,'ovr')");
            odrRow.Attributes.Add("onmouseout", "light_bar(this,'out')");

            // Inserting at iCounter + 1 leaves row 0 of TableA in place and keeps the new rows in
            // TmClassId order below it.
            TableA.Rows.Insert(iCounter + 1, odrRow);
            iCounter = iCounter + 1;
        }

        MyReader.Close();
    }
    /// <summary>
    /// 设置赔率单元格的显示内容
    /// </summary>
    private void plValueBrowse(string AdminLevel, string TmCaption, string TmTypeStop, string TmTypePl, string lPlValue)
    {
        try
        {
            HtmlTableCell tsn;
            // The target cell ID is "TS" plus the class letter plus the caption, e.g. TSA05 for
            // caption 05 of class 41.
            tsn = (HtmlTableCell)FindControl("TS" + TmCaption);
            if (AdminLevel == "0")
            {
                // A stopped item (TmTypeStop "1") only changes the span's CSS class. Admins get
                // the same input box and arrows either way.
                if (TmTypeStop == "1")
                {
                    // The arrows pass the caption and the step, first as given and then negated.
                    // With a 0.5 step this yields addition('A05',0.5) and addition('A05',-0.5).
                    tsn.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + TmCaption + "\" class=\"Show_PlStop\">" + TmTypePl + "</span></td><td ><input  id=\"TxtEditPl" + TmCaption + "\" type=\"text\" style=\"WIDTH: 35px\" /></td><td ><A href=\"javascript:addition('" + TmCaption + "'," + lPlValue + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + TmCaption + "',-" + lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
                }
                else
                {
                    tsn.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + TmCaption + "\" class=\"show_Pl\">" + TmTypePl + "</span></td><td ><input  id=\"TxtEditPl" + TmCaption + "\" type=\"text\" style=\"WIDTH: 35px\" /></td><td ><A href=\"javascript:addition('" + TmCaption + "'," + lPlValue + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + TmCaption + "',-" + lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
                }
            }
            else
            {
                // Non-admins get the price as read-only text with no edit controls.
                tsn.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td class=\"show_Pl\">" + TmTypePl + "</td></tr></table>";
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
    /// 显示总投注情况
    /// </summary>
    private void tmjeshow(string AdminLevel, string TmCaption, string vtmje, string vtmNumber, string vTmTypeId, string ltype, string lpct, string lSubShow)
    {
        try
        {
            HyperLink HyperLink;
            HyperLink = (HyperLink)FindControl("HL" + TmCaption);
            // pct chooses what the link shows. "0" or any unknown value gives count/amount such as
            // "3/150", "1" gives only the count, and "2" only the amount.
            switch (lpct)
            {
                case "0":
                    HyperLink.Text = vtmNumber + "/" + vtmje;
                    break;
                case "1":
                    HyperLink.Text = vtmNumber;
                    break;
                case "2":
                    HyperLink.Text = vtmje;
                    break;
                default:
                    HyperLink.Text = vtmNumber + "/" + vtmje;
                    break;
            }

            // With SubShow "1" a non-admin sees the totals without a link. Admins always get a
            // link to the detail page, which carries the item id and the current line.
            if (lSubShow == "1" && AdminLevel != "0"){
                //总代理隐藏下注
                HyperLink.NavigateUrl = "";
            }else{
                HyperLink.NavigateUrl = "ztoday_chip.aspx?TmTypeId=" + vTmTypeId + "&ltype=" + ltype;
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
    /// 设置种类属性值
    /// </summary>
    private void TmPropertyshow(string tmClassId, string vField)
    {
        OleDbDataReader MyReader = null;
        try
        {
            // The parameter here is a tmcombo TmCaption group key such as "wx", not one of the
            // numeric class ids. Every row's link calls SelectBallType with that row's TmNo.
            OleDbCommand Mycommand = new OleDbCommand("SELECT Tmid,Tmvalue,  TmNo   FROM tmcombo WHERE TmCaption  ='" + tmClassId + "' ORDER By Tmid ", myConnection);

            MyReader = Mycommand.ExecuteReader();
            while (MyReader.Read())
            {
                // The control is found by the value of the column named in vField, e.g. "Cont_"
                // plus Tmvalue. A missing control stops the loop with an alert.
                HyperLink objURL = (HyperLink)FindControl("Cont_" + MyReader[vField].ToString());
                objURL.NavigateUrl = "javascript:SelectBallType('" + MyReader["TmNo"].ToString() + "')";
            }
            MyReader.Close();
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
            if (MyReader != null) MyReader.Close();
        }
    }
    protected void ButOk_Click(object sender, EventArgs e)
    {
        try
        {
            // Only admins may save; for anyone else the handler writes nothing back.
            if (Session["AdminLevel"].ToString() != "0")
            {
                return;
            }

            string AdminLevel = Session["AdminLevel"].ToString();
            string[] lTmArray = new string[0];
            string[] Tmlist = new string[0];
            // WagerTxt carries every edit as groups split by '#'. Each group is "class@items", and
            // its items are split by ';' as "caption$value", e.g. "41@05$42.5;06$A#42@11$0.3".
            string PlToArray = WagerTxt.Value;
            string TmClass, TmCaption, TmPl, TmItems, lPlAValue, lPlBValue, lPlCValue, lPlDValue, lPlEValue, lPlFValue, lPlGValue;
            Label ltn;
            lTmArray = PlToArray.Split('#');
            TmClass = "";
            TmCaption = "";
            TmPl = "";
            lPlAValue = "";
            lPlBValue = "";
            lPlCValue = "";
            lPlDValue = "";
            lPlEValue = "";
            lPlFValue = "";
            lPlGValue = "";
            bool lSaved = true;
            myConnection.Open();

            string vTmType = Request.QueryString["ltype"].ToString();

            foreach (string TmSetString in lTmArray)
            {
                if (TmSetString != "")
                {
                    // A group without '@', or an item without '$', makes IndexOf return -1 and
                    // Substring throw. The generic catch reports it and later entries are skipped,
                    // while updates already run stay in the database.
                    TmClass = TmSetString.Substring(0, TmSetString.IndexOf("@"));
                    if (TmClass == "AA")
                    {
                        TmClass = "01";
                    }
                    // When ButPlValue is checked, this class's six offsets are read from the
                    // Labels made by PlDiffShow. lPlAValue is set to "0", which tells TmplUpdate
                    // to rewrite all seven line columns; when unchecked, only the current line's
                    // column is written.
                    if (ButPlValue.Checked)
                    {
                        lPlAValue = "0";
                        ltn = (Label)FindControl("TmPlB" + TmClass);
                        lPlBValue = ltn.Text;
                        ltn = (Label)FindControl("TmPlC" + TmClass);
                        lPlCValue = ltn.Text;
                        ltn = (Label)FindControl("TmPlD" + TmClass);
                        lPlDValue = ltn.Text;
                        ltn = (Label)FindControl("TmPlE" + TmClass);
                        lPlEValue = ltn.Text;
                        ltn = (Label)FindControl("TmPlF" + TmClass);
                        lPlFValue = ltn.Text;
                        ltn = (Label)FindControl("TmPlG" + TmClass);
                        lPlGValue = ltn.Text;
                    }
                    TmItems = TmSetString.Substring(TmSetString.IndexOf("@") + 1);

                    Tmlist = TmItems.Split(';');
                    foreach (string SetString in Tmlist)
                    {
                        if (SetString != "")
                        {

                            TmCaption = SetString.Substring(0, SetString.IndexOf("$"));

                            TmPl = SetString.Substring(SetString.IndexOf("$") + 1);
                            // &= does not short-circuit, so every item is still written after an
                            // earlier one fails. The success alert appears only when all calls
                            // returned true.
                            lSaved &= TmplUpdate(AdminLevel, TmClass, TmCaption, vTmType, TmPl, lPlAValue, lPlBValue, lPlCValue, lPlDValue, lPlEValue, lPlFValue, lPlGValue);

                        }
                    }

                }
            }
            // Closed here and again in finally; the second Close has no effect.
            myConnection.Close();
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
    private bool TmplUpdate(string AdminLevel, string tmClassId, string TmCaption, string vTmType, string TmPl, string lPlAValue, string lPlBValue, string lPlCValue, string lPlDValue, string lPlEValue, string lPlFValue, string lPlGValue)
    {

        try
        {

            string lPlColumn = "TmTypePl";
            string lSetList = "";

            // With an ltype outside LA to LG, the column stays TmTypePl and the set list stays
            // empty.
            switch (vTmType)
            {
                case "LA":
                    lPlColumn = "TmTypePl";
                    // On line A the entered value is the base column, and each other column gets
                    // the base plus its own offset. For example, 42 with B offset 0.5 gives
                    // TmTypePl 42 and TmTypePl_b 42+(0.5).
                    lSetList = "TmTypePl =" + TmPl + ",TmTypePl_b =" + TmPl + "+(" + lPlBValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "),TmTypePl_e =" + TmPl + "+(" + lPlEValue + "),TmTypePl_f =" + TmPl + "+(" + lPlFValue + "),TmTypePl_g =" + TmPl + "+(" + lPlGValue + ") ";
                    break;
                case "LB":
                    lPlColumn = "TmTypePl_b";
                    // On other lines the entered value belongs to that line. The base becomes
                    // value minus this line's offset, and each column becomes value plus its
                    // offset minus this line's offset. For LC with B 0.5, C 1 and value 42, that
                    // gives TmTypePl 41, b 41.5 and c 42, so the offsets stay intact.
                    lSetList = "TmTypePl =" + TmPl + "-(" + lPlBValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlBValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlBValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlBValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlBValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlBValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlBValue + ") ";
                    break;
                case "LC":
                    lPlColumn = "TmTypePl_c";
                    lSetList = "TmTypePl =" + TmPl + "-(" + lPlCValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlCValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlCValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlCValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlCValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlCValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlCValue + ") ";
                    break;
                case "LD":
                    lPlColumn = "TmTypePl_d";
                    lSetList = "TmTypePl =" + TmPl + "-(" + lPlDValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlDValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlDValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlDValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlDValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlDValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlDValue + ") ";
                    break;
                case "LE":
                    lPlColumn = "TmTypePl_E";
                    lSetList = "TmTypePl =" + TmPl + "-(" + lPlEValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlEValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlEValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlEValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlEValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlEValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlEValue + ") ";
                    break;
                case "LF":
                    lPlColumn = "TmTypePl_F";
                    lSetList = "TmTypePl =" + TmPl + "-(" + lPlFValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlFValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlFValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlFValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlFValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlFValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlFValue + ") ";
                    break;
                case "LG":
                    lPlColumn = "TmTypePl_G";
                    lSetList = "TmTypePl =" + TmPl + "-(" + lPlGValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlGValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlGValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlGValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlGValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlGValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlGValue + ") ";
                    break;
            }
            string lsStr = "";
            string lStop = "0";
            // A leading "A" closes the item on all seven lines, and "B" reopens it. In both cases
            // the odds columns are untouched, and the rest of the text is only used to redraw the
            // cell. An empty value makes Substring throw, and the method returns false.
            switch (TmPl.Substring(0, 1).ToUpper())
            {
                case "A":
                    lsStr = "update tmtype  set TmTypeStop = 1,TmTypeStop_B = 1,TmTypeStop_C = 1,TmTypeStop_D = 1, TmTypeStop_E = 1,TmTypeStop_F = 1,TmTypeStop_G = 1  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    lStop = "1";
                    TmPl = TmPl.Substring(1);
                    break;
                case "B":
                    lsStr = "update tmtype  set TmTypeStop = 0,TmTypeStop_B = 0,TmTypeStop_C = 0,TmTypeStop_D = 0, TmTypeStop_E = 0,TmTypeStop_F = 0,TmTypeStop_G = 0  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    lStop = "0";
                    TmPl = TmPl.Substring(1);
                    break;
                default:
                    // Parsing with the invariant culture throws on text that is not a plain
                    // number, before the value is joined into the statement. The FormatException
                    // reaches the generic catch and the method returns false without updating.
                    decimal.Parse(TmPl, NumberStyles.Float, CultureInfo.InvariantCulture);
                    if (lPlAValue == "0")
                    {
                        lsStr = "update tmtype  set " + lSetList + " where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    }
                    else
                    {
                        lsStr = "update tmtype  set " + lPlColumn + " =" + TmPl + "  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                    }
                    break;
            }


            OleDbCommand Mycommand = new OleDbCommand(lsStr, myConnection);
            // OleDb binds ? placeholders by position, not by name, so these three must stay in
            // caption, class, company order to match the WHERE clause.
            Mycommand.Parameters.AddWithValue("@TmTypeCaption", TmCaption);
            Mycommand.Parameters.AddWithValue("@tmClassId", tmClassId);
            Mycommand.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));

            // The cell is redrawn only when a row changed. Class 41 items go to the A cells with a
            // 0.5 step and all others to the B cells with 0.01. After a numeric edit lStop is
            // still "0", so the cell gets the open style.
            if (Mycommand.ExecuteNonQuery() > 0)
            {
                string lPlValue = "0.01";
                if (tmClassId == "41")
                {
                    lPlValue = "0.5";
                }
                if (tmClassId == "41")
                {
                    plValueBrowse(AdminLevel, "A" + TmCaption, lStop, TmPl, lPlValue);
                }
                else
                {
                    plValueBrowse(AdminLevel, "B" + TmCaption, lStop, TmPl, lPlValue);
                }
            }
            // True means no exception was thrown, even when no row matched.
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
