/*
 * Shows and edits the odds of the groups in two classes, "19" and "24", using an OleDb database,
 * and shows the stakes placed on each group. Page_Load checks the management login and fills the
 * header from session state. For admin level 0 it also builds the tier-offset table from
 * tmplsetupauto. On the first load it fills each group's odds cell through tmplshow and
 * plValueBrowse, and its stake link through Chip_Money_Get and tmjeshow. ButOk_Click parses the
 * edit list posted in WagerTxt and calls TmplUpdate or TmplUpdateA for each entry; both write
 * tmtype and redraw the changed cell. All of these share the myConnection field, which Page_Load
 * and ButOk_Click open and close, so the helpers expect it to be open already.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Web;
using System.Web.Caching;
using System.Web.DynamicData;
using System.Web.Profile;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ASP;

public class adminZ_MWebLh_WebSetup_PlYxWs : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    
    protected global::System.Web.UI.HtmlControls.HtmlSelect ltype;
    
    protected global::System.Web.UI.HtmlControls.HtmlSelect pct;
    
    protected global::System.Web.UI.WebControls.Label LabReftime;
    
    protected global::System.Web.UI.HtmlControls.HtmlSelect retime;
    
    protected global::adminZ_MWebLh_WebSetup_Pl_MenuToolsBar WebSetup_Pl_MenuToolsBar;
    
    protected global::System.Web.UI.WebControls.Label LabNowDate;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell Labtmwindate;
    
    /// <summary>
    /// tmplshow, plValueBrowse and tmjeshow find these cells and links by building an ID from a
    /// prefix and the group caption read from the database. For example, caption yx1 resolves to
    /// TmNoyx1, TSyx1 and HLyx1, so every caption in tmtype needs a matching control here.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx1;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx1;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx1;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx1;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx2;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx2;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx2;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx2;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx3;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx3;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx3;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx3;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx4;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx4;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx4;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx4;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx5;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx5;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx5;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx5;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx6;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx6;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx6;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx6;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell Labtmwinno;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx7;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx7;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx7;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx7;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx8;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx8;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx8;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx8;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx9;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx9;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx9;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx9;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx10;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx10;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx10;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx10;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx11;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx11;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx11;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx11;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmNoyx12;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSyx12;
    
    protected global::System.Web.UI.WebControls.HyperLink HLyx12;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJeyx12;
    
    /// <summary>
    /// The ws groups declare a TS cell and an HL link but no TmNo cell. tmplshow writes TmNo cells
    /// only for class 19, and only the yx groups declare one.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSws1;
    
    protected global::System.Web.UI.WebControls.HyperLink HLws1;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJews1;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSws6;
    
    protected global::System.Web.UI.WebControls.HyperLink HLws6;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJews6;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSws2;
    
    protected global::System.Web.UI.WebControls.HyperLink HLws2;

    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJews2;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSws7;
    
    protected global::System.Web.UI.WebControls.HyperLink HLws7;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJews7;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSws3;
    
    protected global::System.Web.UI.WebControls.HyperLink HLws3;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJews3;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSws8;
    
    protected global::System.Web.UI.WebControls.HyperLink HLws8;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJews8;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSws4;
    
    protected global::System.Web.UI.WebControls.HyperLink HLws4;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJews4;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSws9;
    
    protected global::System.Web.UI.WebControls.HyperLink HLws9;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJews9;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSws5;
    
    protected global::System.Web.UI.WebControls.HyperLink HLws5;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJews5;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TSws0;
    
    protected global::System.Web.UI.WebControls.HyperLink HLws0;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell TmJews0;

    /// <summary>
    /// Holds the edit list that ButOk_Click splits on '#', '@', ';' and '$'. See that method for
    /// the format.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText WagerTxt;

    /// <summary>
    /// When checked, ButOk_Click reads the tier offsets from the labels that PlDiffShow builds, and
    /// each edit rewrites all seven tier columns instead of one.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox ButPlValue;

    protected global::System.Web.UI.HtmlControls.HtmlTableCell Td1;

    protected global::System.Web.UI.WebControls.Button ButOk;

    protected global::System.Web.UI.HtmlControls.HtmlTableCell Td2;

    protected global::System.Web.UI.HtmlControls.HtmlInputText Tmplyx;

    protected global::System.Web.UI.WebControls.HyperLink HyperLink21;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink3;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink4;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink5;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink6;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink7;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink8;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink9;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink10;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink11;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink12;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell Td15;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell Td16;

    protected global::System.Web.UI.HtmlControls.HtmlInputText Tmplws;

    protected global::System.Web.UI.WebControls.HyperLink HyperLink22;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink23;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink24;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink25;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink26;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink27;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink28;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink29;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink30;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink31;
    
    protected global::System.Web.UI.WebControls.HyperLink HyperLink32;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell Td17;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell Td18;
    
    protected global::System.Web.UI.HtmlControls.HtmlTable TSetupPl;
    
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table;

    /// <summary>
    /// PlDiffShow inserts one row per class into this table on every level-0 request. Page_Load
    /// hides it, together with TSetupPl, for any other level.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTable TableA;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Created anew on each request in Page_Load and shared by every helper below. PlDiffShow,
    /// tmplshow, Chip_Money_Get, TmplUpdate and TmplUpdateA never open or close it themselves.
    /// </summary>
    private global::System.Data.OleDb.OleDbConnection myConnection;

    /// <summary>
    /// Profile 属性。
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance 属性。
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            // Built from the application-wide connection string, but not opened until the login
            // and level checks below have passed.
            myConnection = new System.Data.OleDb.OleDbConnection(
                Application["MySqlConn"].ToString());

            SystemItemClass SystemItemClassObj = new 
                SystemItemClass(Application["TimeZone"].ToString());
            SystemItemClassObj.SqlConn = 
                Application["MySqlConn"].ToString();

            // When verification returns false the page stops here. The finally block still calls
            // Close on the unopened connection, which OleDbConnection allows.
            if (!SystemItemClassObj.Manage_Login_Verification(
                    this.Page, Application["ManageLogoutUrl"].ToString()))
            {
                return;
            }

            // Current time in the configured time zone, shown as month-day and 24-hour time.
            LabNowDate.Text = ClsGetNow.GetNowTimeZone(
                Application["TimeZone"].ToString()).ToString("MM-dd HH:mm");

            Labtmwinno.InnerHtml = Session["tmwinName"].ToString();

            // DateTime.Parse uses the current culture. A session value that is not a date throws
            // FormatException, and the general catch below shows it in an alert.
            System.DateTime vtmwinData = 
                System.DateTime.Parse(Session["tmwindate"].ToString());

            // Month-day and time are split over two lines of the cell by the <br>.
            Labtmwindate.InnerHtml = vtmwinData.ToString("MM-dd") + "<br>" 
                + vtmwinData.ToString("HH:mm");

            // Any level other than "0" loses both setup tables. If TmStop is also anything but
            // "play", the group list is hidden too and the page returns before the connection is
            // ever opened.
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

            // Opened once here for PlDiffShow, tmplshow and Chip_Money_Get, none of which opens it
            // themselves.
            myConnection.Open();

            // Runs on postbacks as well as on the first load. The TmPlB..TmPlG labels it creates
            // are dynamic, so they must be rebuilt on every request for ButOk_Click, which runs
            // after Page_Load, to find them with FindControl.
            if (Session["AdminLevel"].ToString() == "0") 
            {
                PlDiffShow();
            }

            // Order matters. tmplshow resets each stake link to "0", and Chip_Money_Get then
            // overwrites only the groups that have stakes. Swapping the two calls would wipe the
            // totals. On postbacks the cells are not refilled here.
            if (!IsPostBack) 
            {
                tmplshow("19");
                tmplshow("24");
                Chip_Money_Get("19");
                Chip_Money_Get("24");
            }

            // Closed before postback events run, because ButOk_Click opens the connection again
            // itself. The second Close in finally does nothing on a closed connection.
            myConnection.Close();

        } 
        catch (System.Data.OleDb.OleDbException er) 
        {
            // Single quotes and CRLF pairs in the message become spaces, so the text stays inside
            // the alert's quoted string and on one script line.
            Response.Write("<script>alert('提示信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") 
                + " ')</script>");
        }
        catch (Exception er) 
        {
            Response.Write("<script>alert('错误信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") 
                + "')</script>");
        }
        finally
        {
            myConnection.Close();
        }
    }

    /// <summary>
    /// Fills stake counts and amounts for one class from v_tmwinchipsum, summed per group for the
    /// current draw, company and class_id prefix. Any error is shown in an alert and returns false,
    /// so the links keep "0".
    /// </summary>
    private bool Chip_Money_Get(string vtmClassId)
    {
        try 
        {
            // A request without ltype or pct makes ToString throw on null. The general catch then
            // returns false, and the links keep the "0" set by tmplshow.
            string ltype = Request.QueryString["ltype"].ToString();

            string lpct = Request.QueryString["pct"].ToString();

            // Passed through to tmjeshow, where "1" removes the drill-down link for admins whose
            // level is not "0".
            string lSubShow = Session["SubShow"].ToString();

            ClsDataManage dataManage = new 
                ClsDataManage(Application["TimeZone"].ToString());

            // Hands over the page's already-open connection.
            dataManage.SetMyConnection = myConnection;

            // The class_id filter is a prefix match. A session class_id of "01" sums rows whose
            // class_id is "01" as well as any id beginning with it, such as "0102". Grouping by
            // TmTypeId and caption gives one summed row per group.
            String strSql =
                "SELECT   TmTypeId,sum( Chip_Number) as Chip_Number,sum(tmje) as tmje , TmTypeCaption   FROM v_tmwinchipsum WHERE  " +
                "tmDateNo =" + Session["tmwinno"] + " and CoNo='" + Session["CoNo"] +
                "' and tmClassId ='" + vtmClassId + "'  and class_id like '" +
                Session["class_id"] + "%' group by tmDateNo,TmTypeId,TmTypeCaption   ORDER BY TmTypeId ";

            DataSet ObjDataset = new System.Data.DataSet();

            dataManage.GetDataSet(this.Page, ref ObjDataset, strSql);

            String AdminLevel = Session["AdminLevel"].ToString();

            // Each result row updates one group's link. Groups with no stakes for this draw return
            // no row and keep "0".
            for (int i = 0; i < ObjDataset.Tables[0].Rows.Count; i++) 
            {

                System.Data.DataRow vtitleRow = 
                    ObjDataset.Tables[0].Rows[i];

                tmjeshow(AdminLevel, vtitleRow["TmTypeCaption"].ToString(), 
                    vtitleRow["tmje"].ToString(), 
                    vtitleRow["Chip_Number"].ToString(), 
                    vtitleRow["TmTypeId"].ToString(),
                    ltype, lpct, lSubShow);
            }

            ObjDataset.Clear();
            ObjDataset.Dispose();

            return true;

        } 
        catch (System.Data.OleDb.OleDbException er) 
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
    /// 差额赔率显示
    /// </summary>
    private void PlDiffShow() 
    {
        string sqlWhere = "tmClassId ='19' or tmClassId ='24' ";

        // Rounding to three places in SQL matches the "0.###" display format used for the labels
        // below. CoNo is bound as the single positional parameter.
        String strSql = "SELECT  " +
            "SysId, TmClassId, TmClassName,  CoNo, TmSetupAuto, TmJe," +
            "Round(TmPlB,3) as TmPlB,Round(TmPlC,3) as TmPlC,Round(TmPlD,3)"
            + " as TmPlD,Round(TmPlE,3) as TmPlE,Round(TmPlF,3) as TmPlF,"
            + "Round(TmPlG,3) as TmPlG  " +
            "FROM tmplsetupauto where (" + sqlWhere + ") and CoNo = ?  Order by TmClassId ";

        OleDbCommand myCommand = new 
            System.Data.OleDb.OleDbCommand(strSql, myConnection);

        // OleDb binds "?" placeholders by position, so the name given here has no effect. Only the
        // order of the AddWithValue calls matters.
        myCommand.Parameters.AddWithValue("?", Session["CoNo"].ToString());

        OleDbDataReader myReader = myCommand.ExecuteReader();

        // Counts the rows read so far. It gives each row's first cell a distinct ID (TmClassName0,
        // TmClassName1) and sets the insert position.
        int Ii = 0;

        while (myReader.Read()) 
        {
            System.Web.UI.HtmlControls.HtmlTableRow htr = 
                new HtmlTableRow();

            System.Web.UI.HtmlControls.HtmlTableCell htc = 
                new HtmlTableCell();

            htc.Attributes.Add("class", "m_mem_ed");

            htc.InnerHtml = "" + myReader["TmClassName"].ToString() + "";

            htc.ID = "TmClassName" + Ii.ToString();

            htr.Controls.Add(htc);

            htc = new HtmlTableCell();
            htc.Align = "right";
            System.Web.UI.WebControls.Label Lab = new Label();

            // Label IDs join the column name and the class id, giving TmPlB19 or TmPlB24.
            // ButOk_Click looks these up with its lclass to read the offsets.
            Lab.ID = "TmPlB" + myReader["tmClassId"].ToString();
            Lab.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            // The value is turned into text and parsed back as decimal, then trimmed to at most
            // three decimals: 1.500 shows as "1.5" and 2.000 as "2". A NULL column gives an empty
            // string, which decimal.Parse rejects with FormatException; Page_Load's general catch
            // then reports it.
            Lab.Text = decimal.Parse(myReader["TmPlB"].ToString()).ToString("0.###");

            htc.Controls.Add(Lab);

            htr.Controls.Add(htc);

            htc = new HtmlTableCell();
            htc.Align = "right";
            Lab = new Label();

            Lab.ID = "TmPlC" + myReader["tmClassId"].ToString();
            Lab.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            Lab.Text = decimal.Parse(myReader["TmPlC"].ToString()).ToString("0.###");

            htc.Controls.Add(Lab);

            htr.Controls.Add(htc);

            htc = new HtmlTableCell();
            htc.Align = "right";
            Lab = new Label();

            Lab.ID = "TmPlD" + myReader["tmClassId"].ToString();
            Lab.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            Lab.Text = decimal.Parse(myReader["TmPlD"].ToString()).ToString("0.###");

            htc.Controls.Add(Lab);

            htr.Controls.Add(htc);

            htc = new HtmlTableCell();
            htc.Align = "right";
            Lab = new Label();

            Lab.ID = "TmPlE" + myReader["tmClassId"].ToString();
            Lab.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            Lab.Text = decimal.Parse(myReader["TmPlE"].ToString()).ToString("0.###");

            htc.Controls.Add(Lab);

            htr.Controls.Add(htc);

            htc = new HtmlTableCell();
            htc.Align = "right";
            Lab = new Label();

            Lab.ID = "TmPlF" + myReader["tmClassId"].ToString();
            Lab.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            Lab.Text = decimal.Parse(myReader["TmPlF"].ToString()).ToString("0.###");

            htc.Controls.Add(Lab);

            htr.Controls.Add(htc);

            htc = new HtmlTableCell();
            htc.Align = "right";
            Lab = new Label();

            Lab.ID = "TmPlG" + myReader["tmClassId"].ToString();
            Lab.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            Lab.Text = decimal.Parse(myReader["TmPlG"].ToString()).ToString("0.###");

            htc.Controls.Add(Lab);

            htr.Controls.Add(htc);

            // Adds the row style and client-side handlers that call light_bar on mouse down, over
            // and out.
            htr.Attributes.Add("class", "m_rig");
            htr.Attributes.Add("onmousedown", "light_bar(this,'clk')");
            htr.Attributes.Add("onmouseover", "light_bar(this,'ovr')");
            htr.Attributes.Add("onmouseout", "light_bar(this,'out')");

            // Inserting at Ii + 1 leaves the table's existing row 0 in front and keeps reader
            // order: the first class goes to index 1 and the second to index 2.
            TableA.Rows.Insert(Ii + 1, htr);

            Ii++;
        }

        myReader.Close();
    }

    private void tmplshow(string tmClassId) 
    {
        // Declared outside the try so that the finally block can close a reader that an exception
        // left open.
        OleDbDataReader myReader = null;
        try 
        {
            string tmpTable = "v_tmtype_a";

            String ltype = Request.QueryString["ltype"].ToString();

            string lpct = Request.QueryString["pct"].ToString();

            string lSubShow = Session["SubShow"].ToString();

            // An empty or unknown ltype falls back to the tier A view. Without the key the read
            // above throws, as it does in Chip_Money_Get and ButOk_Click, and the catch shows it.
            switch (ltype) 
            {
                case "LA":

                    tmpTable = "v_tmtype_a";

                    break;

                case "LB":

                    tmpTable = "v_tmtype_b";

                    break;

                case "LC":

                    tmpTable = "v_tmtype_c";

                    break;

                case "LD":

                    tmpTable = "v_tmtype_d";

                    break;

                case "LE":

                    tmpTable = "v_tmtype_e";

                    break;

                case "LF":

                    tmpTable = "v_tmtype_f";

                    break;

                case "LG":

                    tmpTable = "v_tmtype_g";

                    break;

                default:

                    break;
            }

            // Only one of the seven fixed view names chosen above can reach the SQL text. The
            // class id and CoNo go in as positional parameters, in that order.
            String strSql = "SELECT  TmTypeCaption,tmje,tmNumber,TmTypePl"
                + ", TmTypePla,  TmTypeId, TmClassId,TmTypeValue ,TmTypeStop"
                + "   FROM  " + tmpTable + " WHERE tmClassId = ?"
                + "  and  cono = ?  ORDER By TmTypeCaption ";

            OleDbCommand myCommand = new 
                System.Data.OleDb.OleDbCommand(strSql, myConnection);

            myCommand.Parameters.AddWithValue("?", tmClassId);
            myCommand.Parameters.AddWithValue("?", Convert.ToString(Session["CoNo"]));

            // Step used by the level-0 plus and minus links in plValueBrowse. Class "15" would get
            // 0.1, but this page only passes "19" and "24", so the step here is 0.01.
            String vtmClassTypePl = "0.01";

            if (tmClassId == "15") 
            {
                vtmClassTypePl = "0.1";
            }

            myReader = myCommand.ExecuteReader();

            String AdminLevel = Session["AdminLevel"].ToString();

            while (myReader.Read()) 
            {
                // A caption with no matching HL control gives null, and the next line then throws
                // NullReferenceException. The catch below shows the error, and the remaining rows
                // of that class are left undrawn.
                System.Web.UI.WebControls.HyperLink HL = 
                    (System.Web.UI.WebControls.HyperLink)FindControl("HL" 
                        + myReader["TmTypeCaption"].ToString());

                // Resets the link so that groups without stakes read "0". Chip_Money_Get fills in
                // the real totals afterwards.
                HL.Text = "0";

                // The odds are reformatted to at most three decimals, so 41.500 is passed on as
                // "41.5".
                plValueBrowse(AdminLevel, myReader["TmTypeCaption"].ToString(), 
                    myReader["TmTypeStop"].ToString(),
                    decimal.Parse(myReader["TmTypePl"].ToString()).ToString("0.###"),
                    vtmClassTypePl);


                // Only class 19 fills the TmNo cells, with the row's TmTypeValue.
                if (tmClassId == "19") 
                {

                    System.Web.UI.HtmlControls.HtmlTableCell td 
                        = (System.Web.UI.HtmlControls.HtmlTableCell)FindControl(
                            "TmNo" + myReader["TmTypeCaption"].ToString());

                    td.InnerHtml = myReader["TmTypeValue"].ToString();
                }
            }

            myReader.Close();

        } 
        catch (System.Data.OleDb.OleDbException er) 
        {
            Response.Write("<script>alert('提示信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") 
                + " ')</script>");
        }
        catch (Exception er) 
        {
            Response.Write("<script>alert('错误信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            // Closes the reader even when a FindControl or Parse failure left the loop early.
            // Closing a reader that is already closed does nothing.
            if (myReader != null) myReader.Close();
        }
    }

    private void plValueBrowse(string AdminLevel, string TmCaption,
        string TmTypeStop, string TmTypePl, string lPlValue) 
    {
        try 
        {
            // The target cell is "TS" followed by the caption. When no such control exists, Td is
            // null, the InnerHtml assignment throws, and the catch below reports it.
            System.Web.UI.HtmlControls.HtmlTableCell Td = 
                (System.Web.UI.HtmlControls.HtmlTableCell)FindControl(
                    "TS" + TmCaption);

            // Level "0" gets an editable cell with three parts: a span Lab+caption showing the
            // odds, an input TxtEditPl+caption, and up and down links. For caption yx1 and step
            // 0.01, the links call addition('yx1',0.01) and addition('yx1',-0.01).
            if (AdminLevel == "0") 
            {
                // TmTypeStop "1" only switches the span's class to Show_PlStop. The markup is
                // otherwise the same as in the show_Pl branch.
                if (TmTypeStop == "1") 
                {
                    Td.InnerHtml = " " +
                        "<table border=0  cellspacing=0 cellpadding=0>" +
                        " <tr> " +
                        "<td ><span id=\"Lab" + TmCaption + "\" " +
                        "class=\"Show_PlStop\">" + 
                        TmTypePl + "</span></td>"
                        + "<td ><input  id=\"TxtEditPl" + TmCaption + 
                        "\" type=\"text\" style=\"WIDTH: 35px\" /></td>"
                        + "<td ><A href=\"javascript:addition('" + 
                        TmCaption + "'," + lPlValue + ")\"><img " +
                        "src=\"../images/2.gif\" /></A><br /><A href=\"" +
                        "javascript:addition('" + TmCaption + "',-" + 
                        lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
                } 
                else 
                {
                    Td.InnerHtml = " " +
                        "<table border=0  cellspacing=0 cellpadding=0>" +
                        " <tr> " +
                        "<td ><span id=\"Lab" + TmCaption + "\" " +
                        "class=\"show_Pl\">" + TmTypePl + 
                        "</span></td>"
                        + "<td ><input  id=\"TxtEditPl" + TmCaption + 
                        "\" type=\"text\" style=\"WIDTH: 35px\" /></td>"
                        + "<td ><A href=\"javascript:addition('" + TmCaption + 
                        "'," + lPlValue + ")\"><img src=\"../images/2.gif\" " +
                        "/></A><br /><A href=\"javascript:addition('" 
                        + TmCaption + "',-" + lPlValue + 
                        ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
                }
            } 
            else 
            {
                // Other levels see the odds as plain text, with no input box or step links.
                Td.InnerHtml = " " +
                    "<table border=0  cellspacing=0 cellpadding=0>" +
                    " <tr> " +
                    "<td class=\"show_Pl\">" + TmTypePl + "</td></tr></table>";
            }

        } 
        catch (System.Data.OleDb.OleDbException er) 
        {
            Response.Write("<script>alert('提示信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") 
                + " ')</script>");
        }
        catch (Exception er) 
        {
            Response.Write("<script>alert('错误信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }

    private void tmjeshow(string AdminLevel, string TmCaption, 
        string vtmje, string vtmNumber, string vTmTypeId,
        string ltype, string lpct, string lSubShow)
    {
        try 
        {
            System.Web.UI.WebControls.HyperLink HL = 
                (System.Web.UI.WebControls.HyperLink)FindControl("HL" 
                    + TmCaption);

            // The pct query value picks the link text. For 3 stakes totalling 150, "0" shows
            // "3/150", "1" shows "3" and "2" shows "150". Any other value falls back to the "0"
            // layout.
            switch (lpct) 
            {
                case "0":
                    HL.Text = vtmNumber + "/" + vtmje;
                    break;

                case "1":
                    HL.Text = vtmNumber;
                    break;

                case "2":
                    HL.Text = vtmje;
                    break;

                default:
                    HL.Text = vtmNumber + "/" + vtmje;
                    break;
            }

            // With SubShow set to "1", admins below level "0" get plain text. Everyone else links
            // to the detail page; TmTypeId 105 with ltype LA gives
            // "ztoday_chip.aspx?TmTypeId=105&ltype=LA".
            if (lSubShow == "1" && AdminLevel != "0") 
            {
                HL.NavigateUrl = "";
            } 
            else 
            {
                HL.NavigateUrl = "ztoday_chip.aspx?TmTypeId=" 
                    + vTmTypeId + "&ltype=" + ltype;
            }

        } catch (System.Data.OleDb.OleDbException er) 
        {
            Response.Write("<script>alert('提示信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") 
                + " ')</script>");
        }
        catch (Exception er) 
        {
            Response.Write("<script>alert('错误信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }

    protected void ButOk_Click(object sender, System.EventArgs e)
    {
        try 
        {
            // Only level "0" may save odds. Any other level returns before the connection is
            // opened.
            if (Session["AdminLevel"].ToString() != "0") 
            {
                return;
            }

            string AdminLevel = Session["AdminLevel"].ToString();

            string[] sAtmp = new string[0];
            
            string[] sDtmp = new string[0];

            String lclass;

            String ltmpstr;

            String vTmCaption;
            
            String vTmPl;

            String lPlAValue = "";

            String lPlBValue = "";

            String lPlCValue = "";

            String lPlDValue = "";

            String lPlEValue = "";

            String lPlFValue = "";

            String lPlGValue = "";

            // The expected format is "class@caption$value;caption$value" for each entry, with
            // entries separated by '#'. "19@yx1$41.5;yx2$A#24@ws0$9.8" sets yx1 of class 19 to
            // 41.5, suspends yx2 and sets ws0 of class 24 to 9.8. Empty pieces left by leading or
            // trailing separators are skipped.
            sAtmp = WagerTxt.Value.Split('#');

            lclass = "";

            ltmpstr = "";

            vTmCaption = "0";

            vTmPl = "";

            // Each update's result is ANDed in. One failed edit suppresses the completion alert,
            // but the later edits are still attempted.
            bool lSaved = true;

            // Page_Load closed the connection before this event ran, so it is opened again here.
            myConnection.Open();
            // The tier selected in the query string decides which odds columns TmplUpdate and
            // TmplUpdateA write.
            string vTmType = Request.QueryString["ltype"].ToString();

            foreach (string tmp in sAtmp) 
            {
                if (tmp != "") 
                {
                    // An entry without '@' makes IndexOf return -1, and Substring then throws. The
                    // general catch reports it; edits saved before that entry stay written and
                    // later ones are not tried.
                    lclass = tmp.Substring(0, tmp.IndexOf("@"));

                    // Class code "AA" in the posted list is stored as class "01".
                    if (lclass == "AA") 
                    {
                        lclass = "01";
                    }

                    System.Web.UI.WebControls.Label PlLab = 
                        new System.Web.UI.WebControls.Label();

                    // Checked means that lPlAValue "0" selects the all-tier update, using the B..G
                    // offsets from this class's PlDiffShow labels. That needs a tmplsetupauto row
                    // for the class, since otherwise FindControl returns null and reading Text
                    // throws. Unchecked leaves every value empty, and only the selected tier's
                    // column is written.
                    if (ButPlValue.Checked) 
                    {
                        lPlAValue = "0";

                        PlLab = (System.Web.UI.WebControls.Label)FindControl(
                            "TmPlB" + lclass);

                        lPlBValue = PlLab.Text;

                        PlLab = (System.Web.UI.WebControls.Label)FindControl(
                            "TmPlC" + lclass);

                        lPlCValue = PlLab.Text;

                        PlLab = (System.Web.UI.WebControls.Label)FindControl(
                            "TmPlD" + lclass);

                        lPlDValue = PlLab.Text;

                        PlLab = (System.Web.UI.WebControls.Label)FindControl(
                            "TmPlE" + lclass);

                        lPlEValue = PlLab.Text;

                        PlLab = (System.Web.UI.WebControls.Label)FindControl(
                            "TmPlF" + lclass);

                        lPlFValue = PlLab.Text;

                        PlLab = (System.Web.UI.WebControls.Label)FindControl(
                            "TmPlG" + lclass);

                        lPlGValue = PlLab.Text;
                    }

                    ltmpstr = tmp.Substring(tmp.IndexOf("@") + 1);

                    sDtmp = ltmpstr.Split(';');

                    foreach (string tmp1 in sDtmp) 
                    {
                        if (tmp1 != "") 
                        {
                            // Each item is "caption$value". A missing '$' throws the same way a
                            // missing '@' does.
                            vTmCaption = tmp1.Substring(0, tmp1.IndexOf("$"));

                            vTmPl = tmp1.Substring(tmp1.IndexOf("$") + 1);

                            // These two captions go to the TmTypePlA columns through TmplUpdateA.
                            // The trailing "A" is dropped from the caption and every tier offset
                            // is fixed at "0".
                            switch (vTmCaption) 
                            {
                                case "sx6yA":
                                    lSaved &= TmplUpdateA(AdminLevel, lclass, 
                                        "sx6y", vTmType, vTmPl, 
                                        "0", "0", "0", "0", "0", "0", "0");
                                    break;

                                case "sx6nA":
                                    lSaved &= TmplUpdateA(AdminLevel, lclass, "sx6n", 
                                        vTmType, vTmPl, "0", "0", 
                                        "0", "0", "0", "0", "0");
                                    break;

                                default:
                                    lSaved &= TmplUpdate(AdminLevel, lclass, vTmCaption, 
                                        vTmType, vTmPl, lPlAValue, 
                                        lPlBValue, lPlCValue, lPlDValue, 
                                        lPlEValue, lPlFValue, lPlGValue);
                                    break;
                            }
                        }
                    }
                }
            }

            myConnection.Close();

            // Shown only when every TmplUpdate and TmplUpdateA call returned true. Failures have
            // already raised their own alerts.
            if (lSaved)
            {
                Response.Write("<script>alert('提示信息！赔率提交完成！')</script>");
            }

        } 
        catch (System.Data.OleDb.OleDbException er) 
        {
            Response.Write("<script>alert('提示信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") 
                + " ')</script>");
        }
        catch (Exception er) 
        {
            Response.Write("<script>alert('错误信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            myConnection.Close();
        }
    }

    /// <summary>
    /// Accepts an optional leading sign, digits, one decimal point and surrounding spaces, read
    /// with the invariant culture. "41.5", "-0.2" and " 3 " pass; "1,000", "1e3" and "" fail.
    /// </summary>
    private static bool IsNumericValue(string value)
    {
        decimal parsed;

        return decimal.TryParse(value,
            NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint
            | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite,
            CultureInfo.InvariantCulture, out parsed);
    }

    /// <summary>
    /// Works like TmplUpdate but writes the TmTypePlA family of columns. ButOk_Click always passes
    /// "0" for every tier value here, so a numeric edit takes the all-tier path, adding zero
    /// offsets: with LA, entering 2.1 sets every TmTypePlA column to 2.1+(0). Returns false after
    /// an alert on any error.
    /// </summary>
    bool TmplUpdateA(string AdminLevel, string tmClassId,
        string TmCaption, string vTmType, string TmPl,
        string lPlAValue, string lPlBValue,
        string lPlCValue, string lPlDValue,
        string lPlEValue, string lPlFValue,
        string lPlGValue)
    {
        try 
        {
            String TmTypePl = "TmTypePlA";

            string upstr = "";

            string sqlstr = "";

            sqlstr = TmPl;

            // An ltype outside LA..LG leaves upstr empty, so a numeric edit produces nothing after
            // SET. The database rejects that, and the catch reports it and returns false.
            switch (vTmType) 
            {
                case "LA":

                    TmTypePl = "TmTypePl";

                    upstr = "TmTypePlA =" + sqlstr
                        + ",TmTypePlA_b =" + sqlstr + "+("
                        + lPlBValue + "),TmTypePlA_c =" + sqlstr + "+("
                        + lPlCValue + "),TmTypePlA_d =" + sqlstr + "+("
                        + lPlDValue + "),TmTypePlA_e =" + sqlstr + "+("
                        + lPlEValue + "),TmTypePlA_f =" + sqlstr + "+("
                        + lPlFValue + "),TmTypePlA_g =" + sqlstr + "+("
                        + lPlGValue + ") ";

                    break;

                case "LB":

                    TmTypePl = "TmTypePl_b";

                    upstr = "TmTypePlA =" + sqlstr + "-("
                        + lPlBValue + "),TmTypePlA_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlBValue + "),TmTypePlA_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlBValue
                        + "),TmTypePlA_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlBValue + "),TmTypePlA_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlBValue + "),TmTypePlA_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlBValue
                        + "),TmTypePlA_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlBValue + ") ";

                    break;

                case "LC":

                    TmTypePl = "TmTypePl_c";

                    upstr = "TmTypePlA =" + sqlstr + "-("
                        + lPlCValue + "),TmTypePlA_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlCValue + "),TmTypePlA_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlCValue
                        + "),TmTypePlA_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlCValue + "),TmTypePlA_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlCValue + "),TmTypePlA_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlCValue
                        + "),TmTypePlA_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlCValue + ") ";

                    break;

                case "LD":

                    TmTypePl = "TmTypePl_d";

                    upstr = "TmTypePlA =" + sqlstr + "-("
                        + lPlDValue + "),TmTypePlA_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlDValue + "),TmTypePlA_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlDValue
                        + "),TmTypePlA_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlDValue + "),TmTypePlA_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlDValue + "),TmTypePlA_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlDValue
                        + "),TmTypePlA_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlDValue + ") ";

                    break;

                case "LE":

                    TmTypePl = "TmTypePl_E";

                    upstr = "TmTypePlA =" + sqlstr + "-("
                        + lPlEValue + "),TmTypePlA_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlEValue + "),TmTypePlA_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlEValue
                        + "),TmTypePlA_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlEValue + "),TmTypePlA_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlEValue + "),TmTypePlA_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlEValue
                        + "),TmTypePlA_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlEValue + ") ";

                    break;

                case "LF":

                    TmTypePl = "TmTypePl_F";

                    upstr = "TmTypePlA =" + sqlstr + "-("
                        + lPlFValue + "),TmTypePlA_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlFValue + "),TmTypePlA_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlFValue
                        + "),TmTypePlA_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlFValue + "),TmTypePlA_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlFValue + "),TmTypePlA_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlFValue
                        + "),TmTypePlA_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlFValue + ") ";

                    break;

                case "LG":

                    TmTypePl = "TmTypePl_G";

                    upstr = "TmTypePlA =" + sqlstr + "-("
                        + lPlGValue + "),TmTypePlA_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlGValue + "),TmTypePlA_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlGValue
                        + "),TmTypePlA_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlGValue + "),TmTypePlA_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlGValue + "),TmTypePlA_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlGValue
                        + "),TmTypePlA_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlGValue + ") ";

                    break;

                default:
                    break;
            }

            String saveSql = "";

            String saveStop = "0";

            // The first character is a flag, matched without regard to case. "A" suspends the
            // group in all seven tiers and "B" reopens it; the rest of the text is kept only for
            // the redraw. An empty value makes Substring throw, which the catch turns into false.
            switch (TmPl.Substring(0, 1).ToUpper()) 
            {
                case "A":

                    saveSql = "update tmtype "
                        + " set TmTypeStop = 1,TmTypeStop_B = 1"
                        + ",TmTypeStop_C = 1,TmTypeStop_D = 1,"
                        + " TmTypeStop_E = 1,TmTypeStop_F = 1,TmTypeStop_G = 1"
                        + " "
                        + " where TmTypeCaption  = ? and tmClassId = ? and "
                        + " cono = ?";

                    saveStop = "1";

                    // "A41.5" leaves "41.5", which plValueBrowse then shows in the stopped style.
                    TmPl = TmPl.Substring(1);

                    break;

                case "B":

                    saveSql = "update tmtype "
                        + " set TmTypeStop = 0,TmTypeStop_B = 0"
                        + ",TmTypeStop_C = 0,TmTypeStop_D = 0,"
                        + " TmTypeStop_E = 0,TmTypeStop_F = 0,TmTypeStop_G = 0"
                        + " "
                        + " where TmTypeCaption  = ? and tmClassId = ? and "
                        + " cono = ?";

                    saveStop = "0";

                    TmPl = TmPl.Substring(1);

                    break;

                default:

                    // Any non-flag value must parse as a plain decimal before it is placed into
                    // the SQL text; anything else throws, and the catch reports it.
                    if (!IsNumericValue(sqlstr))
                    {
                        throw new FormatException("赔率格式错误：" + sqlstr);
                    }

                    if (lPlAValue == "0") 
                    {
                        saveSql = "update tmtype "
                            + " set " + upstr + " where TmTypeCaption  = ?"
                            + " and tmClassId = ? and "
                            + " cono = ?";

                    } 
                    else 
                    {
                        saveSql = "update tmtype "
                            + " set " + TmTypePl + " ="
                            + sqlstr + "  where TmTypeCaption  = ?"
                            + " and tmClassId = ? and "
                            + " cono = ?";
                    }

                    break;
            }

            // The three parameters fill the WHERE placeholders in order: caption, class id, then
            // the session's CoNo.
            OleDbCommand myCommand = 
                new OleDbCommand(saveSql, myConnection);

            myCommand.Parameters.AddWithValue("?", TmCaption);
            myCommand.Parameters.AddWithValue("?", tmClassId);
            myCommand.Parameters.AddWithValue("?", Convert.ToString(Session["CoNo"]));

            // The cell is redrawn only when at least one row matched. Zero matched rows still
            // return true, so ButOk_Click still shows its completion alert.
            if (myCommand.ExecuteNonQuery() > 0) 
            {
                String vClassTypePl = "0.01";

                // Redraws the cell named after the posted caption, which is the stored caption
                // with "A" put back, using a fixed 0.01 step.
                plValueBrowse(AdminLevel, TmCaption + "A", 
                    saveStop, TmPl, vClassTypePl);
            }

            return true;

        } 
        catch (System.Data.OleDb.OleDbException er) 
        {
            Response.Write("<script>alert('提示信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") 
                + " ')</script>");
            return false;
        }
        catch (Exception er) 
        {
            Response.Write("<script>alert('错误信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }

    /// <summary>
    /// Applies one odds, suspend or reopen edit to one group of the tmtype table, scoped by
    /// caption, class and the session's CoNo. When a row changes, the group's cell is redrawn.
    /// Returns false on a non-numeric value or any other error, after reporting it in an alert.
    /// </summary>
    bool TmplUpdate(string AdminLevel, string tmClassId,
        string TmCaption, string vTmType, string TmPl,
        string lPlAValue, string lPlBValue,
        string lPlCValue, string lPlDValue,
        string lPlEValue, string lPlFValue,
        string lPlGValue)
    {
        try 
        {
            // Column written by the single-tier path when the all-tier checkbox is off. The switch
            // below changes it to the selected tier's column.
            String TmTypePl = "TmTypePl";

            string upstr = "";

            string sqlstr = "";

            sqlstr = TmPl;

            // Builds the all-tier SET list for the selected tier. The posted value is treated as
            // that tier's odds, and each other tier moves by the difference between its offset and
            // the selected tier's offset.
            switch (vTmType) 
            {
                case "LA":

                    TmTypePl = "TmTypePl";

                    // With LA the posted value is the base odds and each tier adds its own offset.
                    // Value 40 with offsets B=0.5 and C=1 gives TmTypePl=40, TmTypePl_b=40.5 and
                    // TmTypePl_c=41.
                    upstr = "TmTypePl =" + sqlstr
                        + ",TmTypePl_b =" + sqlstr + "+("
                        + lPlBValue + "),TmTypePl_c =" + sqlstr + "+("
                        + lPlCValue + "),TmTypePl_d =" + sqlstr + "+("
                        + lPlDValue + "),TmTypePl_e =" + sqlstr + "+("
                        + lPlEValue + "),TmTypePl_f =" + sqlstr + "+("
                        + lPlFValue + "),TmTypePl_g =" + sqlstr + "+("
                        + lPlGValue + ") ";

                    break;

                case "LB":

                    TmTypePl = "TmTypePl_b";

                    // With LB and the same offsets, value 40 gives TmTypePl=40-(0.5)=39.5,
                    // TmTypePl_b=40+(0.5-0.5)=40 and TmTypePl_c=40+(1-0.5)=40.5. The selected tier
                    // always receives exactly the posted value.
                    upstr = "TmTypePl =" + sqlstr + "-("
                        + lPlBValue + "),TmTypePl_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlBValue + "),TmTypePl_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlBValue
                        + "),TmTypePl_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlBValue + "),TmTypePl_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlBValue + "),TmTypePl_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlBValue
                        + "),TmTypePl_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlBValue + ") ";

                    break;

                case "LC":

                    TmTypePl = "TmTypePl_c";

                    // The same scheme with C as the reference. Offsets B=0.5 and C=1 with value 40
                    // give TmTypePl=39, TmTypePl_b=39.5 and TmTypePl_c=40.
                    upstr = "TmTypePl =" + sqlstr + "-("
                        + lPlCValue + "),TmTypePl_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlCValue + "),TmTypePl_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlCValue
                        + "),TmTypePl_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlCValue + "),TmTypePl_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlCValue + "),TmTypePl_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlCValue
                        + "),TmTypePl_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlCValue + ") ";

                    break;

                case "LD":

                    TmTypePl = "TmTypePl_d";

                    upstr = "TmTypePl =" + sqlstr + "-("
                        + lPlDValue + "),TmTypePl_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlDValue + "),TmTypePl_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlDValue
                        + "),TmTypePl_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlDValue + "),TmTypePl_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlDValue + "),TmTypePl_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlDValue
                        + "),TmTypePl_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlDValue + ") ";

                    break;

                case "LE":

                    TmTypePl = "TmTypePl_E";

                    upstr = "TmTypePl =" + sqlstr + "-("
                        + lPlEValue + "),TmTypePl_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlEValue + "),TmTypePl_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlEValue
                        + "),TmTypePl_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlEValue + "),TmTypePl_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlEValue + "),TmTypePl_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlEValue
                        + "),TmTypePl_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlEValue + ") ";

                    break;

                case "LF":

                    TmTypePl = "TmTypePl_F";

                    upstr = "TmTypePl =" + sqlstr + "-("
                        + lPlFValue + "),TmTypePl_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlFValue + "),TmTypePl_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlFValue
                        + "),TmTypePl_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlFValue + "),TmTypePl_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlFValue + "),TmTypePl_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlFValue
                        + "),TmTypePl_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlFValue + ") ";

                    break;

                case "LG":

                    TmTypePl = "TmTypePl_G";

                    upstr = "TmTypePl =" + sqlstr + "-("
                        + lPlGValue + "),TmTypePl_b =" + sqlstr + "+("
                        + lPlBValue + "-" + lPlGValue + "),TmTypePl_c ="
                        + sqlstr + "+(" + lPlCValue + "-" + lPlGValue
                        + "),TmTypePl_d =" + sqlstr + "+(" + lPlDValue
                        + "-" + lPlGValue + "),TmTypePl_E =" + sqlstr
                        + "+(" + lPlEValue + "-" + lPlGValue + "),TmTypePl_F ="
                        + sqlstr + "+(" + lPlFValue + "-" + lPlGValue
                        + "),TmTypePl_G =" + sqlstr + "+(" + lPlGValue
                        + "-" + lPlGValue + ") ";

                    break;

                default:
                    break;
            }

            // Stays empty until the flag switch below picks one of the three statement shapes.
            String saveSql = "";

            // Suspend ("A") and reopen ("B") edits carry no odds, so saveStop starts at "0" and is
            // only set to "1" when suspending; plValueBrowse uses it to pick the stopped or normal
            // style.
            String saveStop = "0";

            // Same flag handling as in TmplUpdateA: "A" or "a" suspends all seven tiers, "B" or
            // "b" reopens them, and anything else is treated as an odds value. An empty value
            // throws in Substring and is reported as an error.
            switch (TmPl.Substring(0, 1).ToUpper()) 
            {
                case "A":

                    saveSql = "update tmtype "
                        + " set TmTypeStop = 1,TmTypeStop_B = 1"
                        + ",TmTypeStop_C = 1,TmTypeStop_D = 1,"
                        + " TmTypeStop_E = 1,TmTypeStop_F = 1,TmTypeStop_G = 1"
                        + " "
                        + " where TmTypeCaption  = ? and tmClassId = ? and "
                        + " cono = ?";

                    saveStop = "1";

                    // The flag is stripped so that only the number is passed to plValueBrowse.
                    TmPl = TmPl.Substring(1);

                    break;

                case "B":

                    saveSql = "update tmtype "
                        + " set TmTypeStop = 0,TmTypeStop_B = 0"
                        + ",TmTypeStop_C = 0,TmTypeStop_D = 0,"
                        + " TmTypeStop_E = 0,TmTypeStop_F = 0,TmTypeStop_G = 0"
                        + " "
                        + " where TmTypeCaption  = ? and tmClassId = ? and "
                        + " cono = ?";

                    saveStop = "0";

                    TmPl = TmPl.Substring(1);

                    break;

                default:

                    // sqlstr is concatenated straight into the SET clause, so only plain decimals
                    // are let through: an optional sign, digits and a point. Anything else throws
                    // without touching the database, and the catch reports it.
                    if (!IsNumericValue(sqlstr))
                    {
                        throw new FormatException("赔率格式错误：" + sqlstr);
                    }

                    // lPlAValue is "0" only when ButOk_Click read the offsets with the checkbox
                    // on. In that case every tier column is recomputed from upstr; otherwise only
                    // the selected tier's column gets the posted value.
                    if (lPlAValue == "0") 
                    {
                        saveSql = "update tmtype "
                            + " set " + upstr + " where TmTypeCaption  = ?"
                            + " and tmClassId = ? and "
                            + " cono = ?";

                    } 
                    else 
                    {
                        // With LC and value 40 this becomes "update tmtype set TmTypePl_c =40",
                        // limited by the WHERE clause to one caption, class and company.
                        saveSql = "update tmtype "
                            + " set " + TmTypePl + " ="
                            + sqlstr + "  where TmTypeCaption  = ?"
                            + " and tmClassId = ? and "
                            + " cono = ?";
                    }

                    break;
            }

            OleDbCommand myCommand = 
                new OleDbCommand(saveSql, myConnection);

            // The order must match the WHERE clause: caption, class id, then CoNo from the
            // session.
            myCommand.Parameters.AddWithValue("?", TmCaption);
            myCommand.Parameters.AddWithValue("?", tmClassId);
            myCommand.Parameters.AddWithValue("?", Convert.ToString(Session["CoNo"]));

            // Redrawing only when a row changed keeps the cell as it was when caption, class or
            // company matched nothing. The method still returns true in that case.
            if (myCommand.ExecuteNonQuery() > 0) 
            {
                String vClassTypePl = "0.01";

                // Same step rule as tmplshow, so the redrawn plus and minus links keep the step
                // they had before.
                if (tmClassId == "15") 
                {
                    vClassTypePl = "0.1";
                }

                // Redraws the group's cell right away with the new odds and stop style, so the
                // change shows without reloading the page.
                plValueBrowse(AdminLevel, TmCaption, 
                    saveStop, TmPl, vClassTypePl);
            }

            return true;

        } 
        catch (System.Data.OleDb.OleDbException er) 
        {
            Response.Write("<script>alert('提示信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") 
                + " ')</script>");
            return false;
        }
        catch (Exception er) 
        {
            Response.Write("<script>alert('错误信息！ " 
                + er.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }
}
