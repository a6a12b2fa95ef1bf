/*
 * Renders and saves per-caption Pl values and bet totals for the classes 05, 06 and 07 of the
 * current draw, with its company and class scope taken from session state. Page_Load checks the
 * login and shows the draw header. For AdminLevel "0" it builds the TmPl label rows through
 * PlDiffShow on every request. On the first load it fills each caption's cell and link through
 * tmplshow, then Chip_Money_Get, then TmPropertyshow. ButOk_Click parses the edits posted in
 * WagerTxt and writes them through TmplUpdate, which reads the labels that PlDiffShow created
 * earlier in the same request. Every method shares the single myConnection, which Page_Load opens
 * and closes.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class adminZ_MWebLh_PlZm : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    
    protected global::System.Web.UI.HtmlControls.HtmlSelect ltype;
    
    protected global::System.Web.UI.HtmlControls.HtmlSelect PercentSelect;
    
    protected global::System.Web.UI.WebControls.Label LabReftime;
    
    protected global::System.Web.UI.HtmlControls.HtmlSelect retime;
    
    protected global::adminZ_MWebLh_WebSetup_Pl_MenuToolsBar WebSetup_Pl_MenuToolsBar;
    
    /// <summary>
    /// Filled in Page_Load with the current time in the configured time zone, formatted "MM-dd
    /// HH:mm".
    /// </summary>
    protected global::System.Web.UI.WebControls.Label LabNowDate;
    
    /// <summary>
    /// Shows the session's tmwindate on two lines, date above time, joined by a &lt;br&gt;.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTableCell Labtmwindate;
    
    /// <summary>
    /// Shows the raw Session["tmwinName"] string.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTableCell WinNoCell;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell1;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink1;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell1;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell11;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink11;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell11;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell21;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink21;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell21;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell31;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink31;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell31;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell41;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink41;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell41;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell2;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink2;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell2;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell12;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink12;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell12;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell22;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink22;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell22;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell32;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink32;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell32;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell42;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink42;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell42;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell3;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink3;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell3;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell13;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink13;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell13;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell23;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink23;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell23;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell33;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink33;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell33;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell43;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink43;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell43;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell4;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink4;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell4;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell14;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink14;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell14;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell24;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink24;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell24;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell34;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink34;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell34;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell44;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink44;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell44;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell5;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink5;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell5;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell15;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink15;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell15;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell25;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink25;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell25;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell35;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink35;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell35;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell45;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink45;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell45;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell6;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink6;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell6;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell16;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink16;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell16;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell26;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink26;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell26;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell36;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink36;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell36;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell46;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink46;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell46;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell7;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink7;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell7;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell17;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink17;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell17;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell27;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink27;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell27;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell37;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink37;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell37;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell47;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink47;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell47;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell8;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink8;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell8;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell18;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink18;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell18;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell28;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink28;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell28;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell38;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink38;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell38;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell48;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink48;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell48;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell9;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink9;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell9;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell19;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink19;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell19;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell29;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink29;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell29;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell39;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink39;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell39;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell49;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink49;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell49;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell10;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink10;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell10;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell20;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink20;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell20;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell30;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink30;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell30;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell PlCell40;
    
    protected global::System.Web.UI.WebControls.HyperLink ChipLink40;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalCell40;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell ComboHdrPlCell;
    
    protected global::System.Web.UI.WebControls.HyperLink ComboHdrLink;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell ComboHdrTotalCell;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell ComboSaPlCell;
    
    protected global::System.Web.UI.WebControls.HyperLink ComboSaLink;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell ComboSaTotalCell;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell ComboDaPlCell;
    
    protected global::System.Web.UI.WebControls.HyperLink ComboDaLink;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell ComboDaTotalCell;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell ComboXaPlCell;
    
    protected global::System.Web.UI.WebControls.HyperLink ComboXaLink;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell ComboXaTotalCell;
    
    /// <summary>
    /// Posted edit list read by ButOk_Click, in the form
    /// "classId@caption$value;caption$value;#classId@...", with entries separated by '#'.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText WagerTxt;
    
    /// <summary>
    /// When checked, ButOk_Click passes "0" as the A value and the TmPl label texts to TmplUpdate,
    /// which then rewrites all seven Pl columns instead of only the one for the current ltype.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox ButPlValue;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell SetupCell50;
    
    protected global::System.Web.UI.WebControls.Button ButOk;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText TmPlValue;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink11;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmRBall;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmGBall;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmBBall;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmDr;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmSa;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmDa;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmXa;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmDrDa;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmDrXa;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmSaDa;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmSaXa;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmHdr;
    
    protected global::System.Web.UI.WebControls.HyperLink ContTmHSa;
    
    protected global::System.Web.UI.WebControls.HyperLink Cont_wx_j;
    
    protected global::System.Web.UI.WebControls.HyperLink Cont_wx_m;
    
    protected global::System.Web.UI.WebControls.HyperLink Cont_wx_s;
    
    protected global::System.Web.UI.WebControls.HyperLink Cont_wx_h;
    
    protected global::System.Web.UI.WebControls.HyperLink Cont_wx_t;
    
    protected global::System.Web.UI.WebControls.HyperLink Cont_jq;
    
    protected global::System.Web.UI.WebControls.HyperLink Cont_ys;
    
    protected global::System.Web.UI.WebControls.HyperLink Cont_qx;
    
    protected global::System.Web.UI.WebControls.HyperLink Cont_hx;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink1;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink2;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink3;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink4;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink5;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink6;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink7;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink8;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink9;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink10;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink11;
    
    protected global::System.Web.UI.WebControls.HyperLink NumberLink12;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoSetup;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText TmPlValueA;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink12;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink9;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink10;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink7;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink8;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell SetupCell52;
    
    /// <summary>
    /// Hidden for every AdminLevel other than "0".
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTable TSetupPl;
    
    /// <summary>
    /// Hidden when AdminLevel is not "0" and Session["TmStop"] is not "play". In that case
    /// Page_Load stops before any query runs.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table;
    
    /// <summary>
    /// PlDiffShow inserts one row per tmplsetupauto record into this table. It is hidden for
    /// AdminLevel other than "0".
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTable TableA;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Shared by all the query methods. Each entry point (Page_Load and ButOk_Click) opens it and
    /// closes it again in its finally block, so helper methods assume it is already open.
    /// </summary>
    private OleDbConnection myConnection;

    /// <summary>
    /// Builds the page on every request. The login check comes first, then the header, then the
    /// AdminLevel gating. The data methods run only after the connection is opened.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The connection is created before the login check so that the finally block always
            // has an object to close, including on the early returns.
            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
            SystemItemClass systemItem = new SystemItemClass(Application["TimeZone"].ToString());
            systemItem.SqlConn = Application["MySqlConn"].ToString();
            // When verification fails, the method returns at once and leaves the rest of the page
            // unfilled. The finally block still runs.
            if (!systemItem.Manage_Login_Verification(this.Page, Application["ManageLogoutUrl"].ToString()))
            {
                return;
            }
            LabNowDate.Text = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("MM-dd HH:mm");
            WinNoCell.InnerHtml = Session["tmwinName"].ToString();
            // DateTime.Parse throws if the session value is missing or unparseable, and the
            // generic catch turns that into an alert.
            DateTime winDate = DateTime.Parse(Session["tmwindate"].ToString());
            Labtmwindate.InnerHtml = winDate.ToString("MM-dd") + "<br>" + winDate.ToString("HH:mm");
            // Users who are not at AdminLevel "0" never see the setup tables. When play is also
            // stopped for them, they get no data at all, and the connection is never opened.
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
            if (Session["AdminLevel"].ToString() == "0")
            {
                // Runs on postbacks too, not just the first load. ButOk_Click reads the
                // dynamically created TmPl labels by id, and those labels exist only if this call
                // ran earlier in the same request.
                PlDiffShow();
            }
            if (!this.Page.IsPostBack)
            {
                // tmplshow must run before Chip_Money_Get. It resets every caption link to "0",
                // and Chip_Money_Get then overwrites only the captions that have bet rows, so
                // captions with no bets keep showing "0".
                tmplshow("05");
                tmplshow("06");
                tmplshow("07");
                Chip_Money_Get("05");
                Chip_Money_Get("06");
                Chip_Money_Get("07");
                // Each call maps tmcombo rows for one TmCaption onto the "Cont_" links. The first
                // three match links by Tmvalue, and the last one by Tmid.
                TmPropertyshow("tmpropertytype", "Tmvalue");
                TmPropertyshow("TmQianHou", "Tmvalue");
                TmPropertyshow("wx", "Tmvalue");
                TmPropertyshow("tmproperty", "Tmid");
            }
            myConnection.Close();
        }
        catch (OleDbException ex)
        {
            // Single quotes and CRLF pairs are replaced with spaces so the message cannot end the
            // JavaScript string literal or split it across lines. The same pattern appears in
            // every catch block in this class.
            Response.Write("<script>alert('提示信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            // Closing an OleDbConnection that is already closed does nothing, so this line is
            // harmless after the explicit Close and after the early returns.
            myConnection.Close();
        }
    }

    /// <summary>
    /// Sums bet count and amount per number for the current draw, company and class_id prefix. Any
    /// failure is shown in an alert and returns false, leaving the links at "0".
    /// </summary>
    private bool Chip_Money_Get(string vtmClassId)
    {
        // The query string values and session values are read inside the try block, so a missing
        // ltype, pct or SubShow triggers the generic alert and returns false.
        try
        {
            string ltypeValue = Request.QueryString["ltype"].ToString();
            string pctValue = Request.QueryString["pct"].ToString();
            string subShow = Session["SubShow"].ToString();
            ClsDataManage dataManage = new ClsDataManage(Application["TimeZone"].ToString());
            dataManage.SetMyConnection = myConnection;
            // The results are grouped per TmTypeId and caption for one draw (tmwinno), one company
            // (CoNo) and one class. The class_id LIKE prefix match also includes rows whose
            // class_id starts with the session's class_id.
            string sql = "SELECT   TmTypeId,sum( Chip_Number) as Chip_Number,sum(tmje) as tmje , TmTypeCaption   FROM v_tmwinchipsum WHERE  tmDateNo ="
                + Session["tmwinno"]
                + " and CoNo='" + Session["CoNo"]
                + "' and tmClassId ='" + vtmClassId
                + "'  and class_id like '" + Session["class_id"]
                + "%' group by tmDateNo,TmTypeId,TmTypeCaption   ORDER BY TmTypeId ";
            DataSet chipData = new DataSet();
            dataManage.GetDataSet(this.Page, ref chipData, sql);
            string adminLevel = Session["AdminLevel"].ToString();
            // Each grouped row is written to the caption's "HL" link. pct decides whether the link
            // shows the count, the amount, or both.
            foreach (DataRow row in chipData.Tables[0].Rows)
            {
                tmjeshow(adminLevel, row["TmTypeCaption"].ToString(), row["tmje"].ToString(), row["Chip_Number"].ToString(), row["TmTypeId"].ToString(), ltypeValue, pctValue, subShow);
            }
            // The DataSet is cleared and disposed after use, because each of the three calls per
            // request creates its own DataSet.
            chipData.Clear();
            chipData.Dispose();
            return true;
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }

    /// <summary>
    /// Builds one TableA row per tmplsetupauto record of classes 05, 06, 07 and 42 for the
    /// session's company. Each row has a class-name cell followed by six right-aligned labels for
    /// TmPlB through TmPlG.
    /// </summary>
    private void PlDiffShow()
    {
        // Only these four classes get labels. ButOk_Click and TmplUpdate can look up TmPl label
        // values only for class ids in this list.
        string classFilter = "tmClassId ='05' or tmClassId ='06' or tmClassId ='07' or tmClassId ='42' ";
        string[] plColumns = { "TmPlB", "TmPlC", "TmPlD", "TmPlE", "TmPlF", "TmPlG" };
        OleDbCommand command = new OleDbCommand(
            "SELECT  SysId, TmClassId, TmClassName,  CoNo, TmSetupAuto, TmJe,Round(TmPlB,3) as TmPlB,Round(TmPlC,3) as TmPlC,Round(TmPlD,3) as TmPlD,Round(TmPlE,3) as TmPlE,Round(TmPlF,3) as TmPlF,Round(TmPlG,3) as TmPlG  FROM tmplsetupauto where ("
            + classFilter + ") and CoNo = ?  Order by TmClassId ", myConnection);
        // CoNo is passed as a positional OleDb parameter. OleDb binds by the order of the ?
        // markers, not by the "@CoNo" name.
        command.Parameters.AddWithValue("@CoNo", Session["CoNo"].ToString());
        OleDbDataReader reader = command.ExecuteReader();
        int rowIndex = 0;
        while (reader.Read())
        {
            HtmlTableRow row = new HtmlTableRow();
            HtmlTableCell cell = new HtmlTableCell();
            cell.Attributes.Add("class", "m_mem_ed");
            cell.InnerHtml = reader["TmClassName"].ToString();
            cell.ID = "TmClassName" + rowIndex.ToString();
            row.Controls.Add(cell);
            foreach (string column in plColumns)
            {
                cell = new HtmlTableCell();
                cell.Align = "right";
                Label plLabel = new Label();
                // The label id is the column name plus the class id, for example "TmPlB" + "05" =
                // "TmPlB05". PlLabelText rebuilds exactly this id, so both places must stay in
                // step.
                plLabel.ID = column + reader["tmClassId"].ToString();
                plLabel.Width = Unit.Pixel(50);
                // The database already rounds to three places. "0.###" then trims trailing zeros,
                // so 1.500 is shown as "1.5" and 2.000 as "2".
                plLabel.Text = decimal.Parse(reader[column].ToString()).ToString("0.###");
                cell.Controls.Add(plLabel);
                row.Controls.Add(cell);
            }
            row.Attributes.Add("class", "m_rig");
            // The row's mouse handlers call a client-side light_bar function that is not defined
            // in this class.
            row.Attributes.Add("onmousedown", "light_bar(this,'clk')");
            row.Attributes.Add("onmouseover", "light_bar(this,'ovr')");
            row.Attributes.Add("onmouseout", "light_bar(this,'out')");
            // Inserting at rowIndex + 1 keeps the table's first existing row on top and the new
            // rows in TmClassId order beneath it.
            TableA.Rows.Insert(rowIndex + 1, row);
            rowIndex++;
        }
        reader.Close();
    }

    /// <summary>
    /// Resets each caption link of one class to "0" and redraws its Pl cell. The ltype query value
    /// selects which view supplies TmTypePl.
    /// </summary>
    private void tmplshow(string tmClassId)
    {
        OleDbDataReader reader = null;
        try
        {
            string viewName = "v_tmtype_a";
            string ltypeValue = Request.QueryString["ltype"].ToString();
            Request.QueryString["pct"].ToString();
            Session["SubShow"].ToString();
            // Any ltype value outside LA to LG falls through to the default view, v_tmtype_a.
            switch (ltypeValue)
            {
                case "LA":
                    viewName = "v_tmtype_a";
                    break;
                case "LB":
                    viewName = "v_tmtype_b";
                    break;
                case "LC":
                    viewName = "v_tmtype_c";
                    break;
                case "LD":
                    viewName = "v_tmtype_d";
                    break;
                case "LE":
                    viewName = "v_tmtype_e";
                    break;
                case "LF":
                    viewName = "v_tmtype_f";
                    break;
                case "LG":
                    viewName = "v_tmtype_g";
                    break;
            }
            OleDbCommand command = new OleDbCommand(
                "SELECT  TmTypeCaption,tmje,tmNumber,TmTypePl, TmTypePla,  TmTypeId, TmClassId,TmTypeStop   FROM  "
                + viewName + " WHERE tmClassId =?  and  cono =?  ORDER By TmTypeCaption ", myConnection);
            command.Parameters.AddWithValue("@tmClassId", tmClassId);
            command.Parameters.AddWithValue("@CoNo", Convert.ToString(Session["CoNo"]));
            // The step size becomes the increment in the +/- links drawn by plValueBrowse. It is
            // 0.1 for class 05 and 0.01 for every other class.
            string plStep = "0.01";
            if (tmClassId == "05")
            {
                plStep = "0.1";
            }
            reader = command.ExecuteReader();
            string adminLevel = Session["AdminLevel"].ToString();
            while (reader.Read())
            {
                // The link is found by "HL" + caption. If a caption has no matching control, the
                // cast gives null, the next line throws, the generic catch shows an alert, and the
                // remaining rows are skipped.
                HyperLink chipLink = (HyperLink)this.FindControl("HL" + reader["TmTypeCaption"].ToString());
                chipLink.Text = "0";
                // TmTypePl is reformatted with "0.###" before display, so 41.500 is shown as
                // "41.5".
                plValueBrowse(adminLevel, reader["TmTypeCaption"].ToString(), reader["TmTypeStop"].ToString(), decimal.Parse(reader["TmTypePl"].ToString()).ToString("0.###"), plStep);
            }
            reader.Close();
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            if (reader != null) reader.Close();
        }
    }

    /// <summary>
    /// Writes the markup for the caption's "TS" cell. AdminLevel "0" gets the current value, an
    /// input box and up/down links. Every other level gets a read-only value.
    /// </summary>
    private void plValueBrowse(string AdminLevel, string TmCaption, string TmTypeStop, string TmTypePl, string lPlValue)
    {
        try
        {
            HtmlTableCell plCell = (HtmlTableCell)this.FindControl("TS" + TmCaption);
            // The caption goes into id attributes and into a JavaScript string inside an href. It
            // is therefore JavaScript-encoded first and then attribute-encoded for that position.
            string captionAttr = HttpUtility.HtmlAttributeEncode(TmCaption);
            string captionJs = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(TmCaption));
            string plText = HttpUtility.HtmlEncode(TmTypePl);
            if (AdminLevel == "0")
            {
                // A TmTypeStop value of "1" switches the span to the Show_PlStop style. Any other
                // value uses show_Pl.
                string plClass = TmTypeStop == "1" ? "Show_PlStop" : "show_Pl";
                // The two links call addition with the positive and negative step. With a step of
                // 0.1 and caption X, the generated calls are addition('X',0.1) and
                // addition('X',-0.1). The client-side addition function is not defined in this
                // class.
                plCell.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + captionAttr
                    + "\" class=\"" + plClass + "\">" + plText
                    + "</span></td><td ><input  id=\"TxtEditPl" + captionAttr
                    + "\" type=\"text\" style=\"WIDTH: 35px\" /></td><td ><A href=\"javascript:addition('" + captionJs
                    + "'," + lPlValue
                    + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + captionJs
                    + "',-" + lPlValue
                    + ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
            }
            else
            {
                plCell.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td class=\"show_Pl\">" + plText + "</td></tr></table>";
            }
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }

    /// <summary>
    /// Sets the text and target of one caption's "HL" link from its grouped bet count (vtmNumber)
    /// and amount (vtmje).
    /// </summary>
    private void tmjeshow(string AdminLevel, string TmCaption, string vtmje, string vtmNumber, string vTmTypeId, string ltype, string lpct, string lSubShow)
    {
        try
        {
            HyperLink chipLink = (HyperLink)this.FindControl("HL" + TmCaption);
            // pct "1" shows only the count, "2" shows only the amount, and any other value shows
            // both. For example, 3 bets totalling 150 are shown as "3/150".
            switch (lpct)
            {
                case "1":
                    chipLink.Text = vtmNumber;
                    break;
                case "2":
                    chipLink.Text = vtmje;
                    break;
                default:
                    chipLink.Text = vtmNumber + "/" + vtmje;
                    break;
            }
            // When SubShow is "1", users other than AdminLevel "0" get a link with no target.
            // Everyone else gets a link to ztoday_chip.aspx for that TmTypeId and ltype.
            if (lSubShow == "1" && AdminLevel != "0")
            {
                chipLink.NavigateUrl = "";
            }
            else
            {
                chipLink.NavigateUrl = "ztoday_chip.aspx?TmTypeId=" + vTmTypeId + "&ltype=" + ltype;
            }
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }

    /// <summary>
    /// For every tmcombo row whose TmCaption equals the first argument, points the link "Cont_" +
    /// (value of the vField column) at SelectBallType with the row's TmNo.
    /// </summary>
    private void TmPropertyshow(string tmClassId, string vField)
    {
        OleDbDataReader reader = null;
        try
        {
            OleDbCommand command = new OleDbCommand("SELECT Tmid,Tmvalue,  TmNo   FROM tmcombo WHERE TmCaption  =? ORDER By Tmid ", myConnection);
            command.Parameters.AddWithValue("@TmCaption", tmClassId);
            reader = command.ExecuteReader();
            while (reader.Read())
            {
                // The control id depends on the data. For example, a Tmvalue of "jq" targets
                // Cont_jq. If a value has no matching link, a NullReferenceException is raised, an
                // alert is shown, and the remaining rows are skipped.
                HyperLink comboLink = (HyperLink)this.FindControl("Cont_" + reader[vField].ToString());
                comboLink.NavigateUrl = "javascript:SelectBallType('" + reader["TmNo"].ToString() + "')";
            }
            reader.Close();
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            if (reader != null) reader.Close();
        }
    }

    /// <summary>
    /// Returns the text of a TmPl label built by PlDiffShow, for example column "TmPlC" and classId
    /// "06" give the text of TmPlC06. If no such label exists in this request, the call throws.
    /// </summary>
    private string PlLabelText(string column, string classId)
    {
        return ((Label)this.FindControl(column + classId)).Text;
    }

    /// <summary>
    /// Applies the edits posted in WagerTxt, one statement per caption. When Session["zmAtoBValue"]
    /// is not "0", class 05 edits are also copied to class 42 with an adjusted value.
    /// </summary>
    protected void ButOk_Click(object sender, EventArgs e)
    {
        try
        {
            // Only AdminLevel "0" may save. Other users return silently and get no alert.
            if (Session["AdminLevel"].ToString() != "0")
            {
                return;
            }
            string adminLevel = Session["AdminLevel"].ToString();
            string[] classEntries = WagerTxt.Value.Split('#');
            string[] plEntries;
            string classId;
            string caption;
            string plValue;
            string plA = "", plB = "", plC = "", plD = "", plE = "", plF = "", plG = "";
            string linkedPlA = "", linkedPlB = "", linkedPlC = "", linkedPlD = "", linkedPlE = "", linkedPlF = "", linkedPlG = "";
            bool saved = true;
            // Page_Load has already closed the shared connection in its finally block, so the
            // handler has to open it again.
            myConnection.Open();
            string ltypeValue = Request.QueryString["ltype"].ToString();
            // Each '#' entry starts with a class id before '@'. Empty entries, such as the one
            // after a trailing '#', are skipped.
            foreach (string classEntry in classEntries)
            {
                if (classEntry == "")
                {
                    continue;
                }
                classId = classEntry.Substring(0, classEntry.IndexOf("@"));
                // "AA" is treated as class "01" for both the label lookup and the update.
                if (classId == "AA")
                {
                    classId = "01";
                }
                // plA is "0" only while the box is checked. TmplUpdate uses that "0" to choose
                // between rewriting all seven columns and writing only the current ltype column.
                if (ButPlValue.Checked)
                {
                    plA = "0";
                    plB = PlLabelText("TmPlB", classId);
                    plC = PlLabelText("TmPlC", classId);
                    plD = PlLabelText("TmPlD", classId);
                    plE = PlLabelText("TmPlE", classId);
                    plF = PlLabelText("TmPlF", classId);
                    plG = PlLabelText("TmPlG", classId);
                }
                // The text after '@' is a ';'-separated list of caption$value pairs. For example,
                // "05@01$41.5;02$A" gives caption 01 with value 41.5 and caption 02 with value
                // "A".
                plEntries = classEntry.Substring(classEntry.IndexOf("@") + 1).Split(';');
                foreach (string plEntry in plEntries)
                {
                    if (plEntry != "")
                    {
                        caption = plEntry.Substring(0, plEntry.IndexOf("$"));
                        plValue = plEntry.Substring(plEntry.IndexOf("$") + 1);
                        // TmplUpdate catches its own errors and returns false. One failed caption
                        // therefore does not stop the loop, but it does suppress the final success
                        // alert. Captions already written stay written.
                        saved &= TmplUpdate(adminLevel, classId, caption, ltypeValue, plValue, plA, plB, plC, plD, plE, plF, plG);
                    }
                }
                // The same edits are repeated for class 42. Class 05's TmPl labels become the
                // source values, and class 42's labels become the target values.
                if (classId == "05" && Session["zmAtoBValue"].ToString() != "0")
                {
                    plB = PlLabelText("TmPlB", classId);
                    plC = PlLabelText("TmPlC", classId);
                    plD = PlLabelText("TmPlD", classId);
                    plE = PlLabelText("TmPlE", classId);
                    plF = PlLabelText("TmPlF", classId);
                    plG = PlLabelText("TmPlG", classId);
                    // classId is reassigned here. This is safe because the outer loop sets it
                    // again from the next entry.
                    classId = "42";
                    if (ButPlValue.Checked)
                    {
                        linkedPlA = "0";
                    }
                    linkedPlB = PlLabelText("TmPlB", classId);
                    linkedPlC = PlLabelText("TmPlC", classId);
                    linkedPlD = PlLabelText("TmPlD", classId);
                    linkedPlE = PlLabelText("TmPlE", classId);
                    linkedPlF = PlLabelText("TmPlF", classId);
                    linkedPlG = PlLabelText("TmPlG", classId);
                    foreach (string plEntry in plEntries)
                    {
                        if (plEntry == "")
                        {
                            continue;
                        }
                        caption = plEntry.Substring(0, plEntry.IndexOf("$"));
                        plValue = plEntry.Substring(plEntry.IndexOf("$") + 1);
                        string plPrefix = plValue.Substring(0, 1).ToUpper();
                        // Values starting with A or B are stop/resume flags and are passed through
                        // unchanged. Numeric values are adjusted before being written to class 42.
                        if (plPrefix != "A" && plPrefix != "B")
                        {
                            // For LB to LG, class 05's column value is removed and class 42's is
                            // added. For example, on LB with a value of 40, plB 1 and linkedPlB
                            // 0.5, the result is 40 - 1 + 0.5 = 39.5. On LA, or any other ltype,
                            // the value is not changed at this step.
                            switch (ltypeValue)
                            {
                                case "LB":
                                    plValue = (double.Parse(plValue) - double.Parse(plB) + double.Parse(linkedPlB)).ToString();
                                    break;
                                case "LC":
                                    plValue = (double.Parse(plValue) - double.Parse(plC) + double.Parse(linkedPlC)).ToString();
                                    break;
                                case "LD":
                                    plValue = (double.Parse(plValue) - double.Parse(plD) + double.Parse(linkedPlD)).ToString();
                                    break;
                                case "LE":
                                    plValue = (double.Parse(plValue) - double.Parse(plE) + double.Parse(linkedPlE)).ToString();
                                    break;
                                case "LF":
                                    plValue = (double.Parse(plValue) - double.Parse(plF) + double.Parse(linkedPlF)).ToString();
                                    break;
                                case "LG":
                                    plValue = (double.Parse(plValue) - double.Parse(plG) + double.Parse(linkedPlG)).ToString();
                                    break;
                            }
                            // zmAtoBValue is always added to numeric values. Continuing the
                            // example with zmAtoBValue 2, 39.5 becomes 41.5.
                            plValue = (double.Parse(plValue) + double.Parse(Session["zmAtoBValue"].ToString())).ToString();
                        }
                        saved &= TmplUpdate(adminLevel, classId, caption, ltypeValue, plValue, linkedPlA, linkedPlB, linkedPlC, linkedPlD, linkedPlE, linkedPlF, linkedPlG);
                    }
                }
            }
            myConnection.Close();
            // The success alert appears only if every TmplUpdate call returned true. Each failure
            // has already shown its own alert.
            if (saved)
            {
                Response.Write("<script>alert('提示信息！赔率提交完成！')</script>");
            }
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            myConnection.Close();
        }
    }

    /// <summary>
    /// Builds and runs one UPDATE on tmtype for a single caption, class and company. If a row
    /// changed and the class is not 42, it also redraws that caption's cell.
    /// </summary>
    private bool TmplUpdate(string AdminLevel, string tmClassId, string TmCaption, string vTmType, string TmPl, string lPlAValue, string lPlBValue, string lPlCValue, string lPlDValue, string lPlEValue, string lPlFValue, string lPlGValue)
    {
        try
        {
            string plColumn = "TmTypePl";
            string baseValue = "";
            // Picks the column for the current ltype and the matching TmPl label value used as the
            // base. LA and any other unlisted value keep TmTypePl with an empty base.
            switch (vTmType)
            {
                case "LB":
                    plColumn = "TmTypePl_b";
                    baseValue = lPlBValue;
                    break;
                case "LC":
                    plColumn = "TmTypePl_c";
                    baseValue = lPlCValue;
                    break;
                case "LD":
                    plColumn = "TmTypePl_d";
                    baseValue = lPlDValue;
                    break;
                case "LE":
                    plColumn = "TmTypePl_E";
                    baseValue = lPlEValue;
                    break;
                case "LF":
                    plColumn = "TmTypePl_F";
                    baseValue = lPlFValue;
                    break;
                case "LG":
                    plColumn = "TmTypePl_G";
                    baseValue = lPlGValue;
                    break;
            }

            string stopFlag = "0";
            string setClause;
            string plPrefix = TmPl.Substring(0, 1).ToUpper();
            // A leading A or B sets all seven stop flags together, A to 1 and B to 0. No Pl column
            // is changed. The letter is removed so the redraw shows the remaining text.
            if (plPrefix == "A" || plPrefix == "B")
            {
                stopFlag = plPrefix == "A" ? "1" : "0";
                setClause = "TmTypeStop = " + stopFlag + ",TmTypeStop_B = " + stopFlag + ",TmTypeStop_C = " + stopFlag
                    + ",TmTypeStop_D = " + stopFlag + ", TmTypeStop_E = " + stopFlag + ",TmTypeStop_F = " + stopFlag
                    + ",TmTypeStop_G = " + stopFlag + " ";
                TmPl = TmPl.Substring(1);
            }
            else
            {
                // The value is parsed with the invariant culture and written back out. Text that
                // is not a number throws, which makes this method return false.
                string pl = decimal.Parse(TmPl, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                // "0" as the A value means a full recalculation, where every column is set from
                // the submitted value plus its TmPl value. Any other A value writes only the
                // selected column.
                if (lPlAValue == "0")
                {
                    if (vTmType == "LA")
                    {
                        // On LA the submitted value is the base. With a value of 40 and lPlBValue
                        // 1, TmTypePl becomes 40 and TmTypePl_b becomes 40+(1), which the database
                        // evaluates to 41.
                        setClause = "TmTypePl =" + pl
                            + ",TmTypePl_b =" + pl + "+(" + lPlBValue
                            + "),TmTypePl_c =" + pl + "+(" + lPlCValue
                            + "),TmTypePl_d =" + pl + "+(" + lPlDValue
                            + "),TmTypePl_e =" + pl + "+(" + lPlEValue
                            + "),TmTypePl_f =" + pl + "+(" + lPlFValue
                            + "),TmTypePl_g =" + pl + "+(" + lPlGValue + ") ";
                    }
                    else if (plColumn != "TmTypePl")
                    {
                        // On another ltype the submitted value belongs to that column, so the base
                        // is worked out backwards. On LB with a value of 41, B 1 and C 2: TmTypePl
                        // = 41-(1) = 40, TmTypePl_b = 41+(1-1) = 41, and TmTypePl_c = 41+(2-1) =
                        // 42.
                        setClause = "TmTypePl =" + pl + "-(" + baseValue
                            + "),TmTypePl_b =" + pl + "+(" + lPlBValue + "-" + baseValue
                            + "),TmTypePl_c =" + pl + "+(" + lPlCValue + "-" + baseValue
                            + "),TmTypePl_d =" + pl + "+(" + lPlDValue + "-" + baseValue
                            + "),TmTypePl_E =" + pl + "+(" + lPlEValue + "-" + baseValue
                            + "),TmTypePl_F =" + pl + "+(" + lPlFValue + "-" + baseValue
                            + "),TmTypePl_G =" + pl + "+(" + lPlGValue + "-" + baseValue + ") ";
                    }
                    else
                    {
                        setClause = "";
                    }
                }
                else
                {
                    setClause = plColumn + " =" + pl + " ";
                }
            }

            // Only the three WHERE values are bound as parameters. The SET clause is assembled as
            // text from the branches above.
            OleDbCommand command = new OleDbCommand("update tmtype  set " + setClause + " where TmTypeCaption  = ? and tmClassId =? and  cono =?", myConnection);
            command.Parameters.AddWithValue("@TmTypeCaption", TmCaption);
            command.Parameters.AddWithValue("@tmClassId", tmClassId);
            command.Parameters.AddWithValue("@CoNo", Convert.ToString(Session["CoNo"]));
            // The cell is redrawn only when a row matched. A return of true still does not mean
            // that a row was updated.
            if (command.ExecuteNonQuery() > 0)
            {
                string plStep = "0.01";
                if (tmClassId == "05")
                {
                    plStep = "0.1";
                }
                if (tmClassId != "42")
                {
                    // On the numeric path stopFlag stays "0", so the redraw uses the show_Pl
                    // style. On the A/B path it shows the letter's flag with the stripped text.
                    plValueBrowse(AdminLevel, TmCaption, stopFlag, TmPl, plStep);
                }
            }
            return true;
        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }
}
