   /*
    * Shows, for six class groups (ids 26 to 31, drawn as sections A to F), each caption's current
    * Pl value taken from a view picked by the ltype query value, together with summed chip counts
    * and tmje. Admins at level "0" also see a per-company Pl-difference table and can submit Pl
    * changes. Page_Load checks the login, fills the header labels from session, opens the shared
    * myConnection and builds the difference labels (PlDiffShow); on first load it also fills every
    * cell. ButOk_Click runs after Page_Load, reads those labels, and sends each edited caption to
    * TmplUpdate, which writes tmtype and redraws that cell through plValueBrowse.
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

public partial class adminZ_MWebLh_PlZmTm : System.Web.UI.Page
{
    /// <summary>
    /// Created fresh on each request in Page_Load and shared by every query helper, which expect it
    /// already open; Page_Load and ButOk_Click each open it for one batch of calls and close it
    /// again.
    /// </summary>
    private OleDbConnection myConnection;

    protected  void Page_Load(object sender, EventArgs e)
    {
        try
        {
           // If the application value is missing, ToString throws and myConnection stays null, so
           // the finally block's Close throws as well.
           myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
           SystemItemClass MySystemItem = new SystemItemClass(Application["TimeZone"].ToString());
           MySystemItem.SqlConn = Application["MySqlConn"].ToString();

           // When verification fails the page stops before the connection is opened; the finally
           // block still runs, and closing an unopened connection does nothing.
           if (!MySystemItem.Manage_Login_Verification(this.Page, Application["ManageLogoutUrl"].ToString()))
           {
               return;//驗証沒過，返回
           }

            // The current time is converted to the configured time zone and shown as month-day
            // hour:minute.
            LabNowDate.Text = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("MM-dd HH:mm");
            // The same session name is copied into all six section headers, A through F.
            LabtmwinnoA.InnerHtml = Session["tmwinName"].ToString();
          //B
            LabtmwinnoB.InnerHtml = Session["tmwinName"].ToString();
           //C
            LabtmwinnoC.InnerHtml = Session["tmwinName"].ToString();
           //D
            LabtmwinnoD.InnerHtml = Session["tmwinName"].ToString();
           //E
            LabtmwinnoE.InnerHtml = Session["tmwinName"].ToString();
           //F
            LabtmwinnoF.InnerHtml = Session["tmwinName"].ToString();


            // DateTime.Parse uses the current culture; a session value it can't parse throws
            // FormatException, which the general catch shows as an alert.
            DateTime lwindate = DateTime.Parse(Session["tmwindate"].ToString());
            LabtmwindateA.InnerHtml = lwindate.ToString("MM-dd") + "<br>" + lwindate.ToString("HH:mm");
         //B   
            LabtmwindateB.InnerHtml = LabtmwindateA.InnerHtml;
          //C
            LabtmwindateC.InnerHtml = LabtmwindateA.InnerHtml;
          //D
            LabtmwindateD.InnerHtml = LabtmwindateA.InnerHtml;
         //E
            LabtmwindateE.InnerHtml = LabtmwindateA.InnerHtml;
         //F
            LabtmwindateF.InnerHtml = LabtmwindateA.InnerHtml;

         // Any level other than "0" loses the setup controls and the difference table. It sees the
         // six grids only while TmStop is "play"; otherwise the method returns before the
         // connection is opened.
         if (Session["AdminLevel"].ToString() != "0")
         {
              TSetupPl.Visible = false;
              TableA.Visible  = false;
              if (Session["TmStop"].ToString() != "play")
              {
                  glist_table.Visible = false;
                  glist_table_t2.Visible = false;
                  glist_table_t3.Visible = false;
                  glist_table_t4.Visible = false;
                  glist_table_t5.Visible = false;
                  glist_table_t6.Visible = false;
                  return;
              }

         }
           // PlDiffShow runs on every request, postbacks included, because ButOk_Click later finds
           // its TmPl labels with FindControl and would get null if they had not been created on
           // this request.
           myConnection.Open();
           if (Session["AdminLevel"].ToString() == "0")
           {
               PlDiffShow();
           }

           // tmplshow must run before Chip_Money_Get for each class. tmplshow resets every HL link
           // to "0", and Chip_Money_Get then overwrites only the captions that have bets, so
           // reversing the order would wipe the totals. On postback none of this runs again;
           // ButOk_Click redraws only the cells it updated.
           if (!this.IsPostBack)
           { 
                 //A
                   this.tmplshow("26", "A");
                 //B
                   this.tmplshow("27", "B");
                 //C
                   this.tmplshow("28", "C");
                 //D
                   this.tmplshow("29", "D");
                 //E
                  this.tmplshow("30", "E");
                 //F
                   this.tmplshow("31", "F");
                //tmje
                   this.Chip_Money_Get("26", "A");
                   // Each class id maps to the same letter used in tmplshow, because both address
                   // the HL plus letter plus caption controls.
                   this.Chip_Money_Get("27", "B");
                   this.Chip_Money_Get("28", "C");
                   this.Chip_Money_Get("29", "D");
                   this.Chip_Money_Get("30", "E");
                   this.Chip_Money_Get("31", "F");
                                          
                   // The first three calls look up Cont_ links by the Tmvalue column of tmcombo,
                   // and the last looks them up by Tmid.
                   this.TmPropertyshow("tmpropertytype", "Tmvalue");
                   this.TmPropertyshow("TmQianHou", "Tmvalue");
                   this.TmPropertyshow("wx", "Tmvalue");                  
                   this.TmPropertyshow("tmproperty", "Tmid");
            }

           // Closing here and again in finally is harmless, because Close on a closed connection
           // does nothing.
           myConnection.Close();
        }
        catch (OleDbException Excep)
        {
            // Single quotes and CRLF in the message become spaces so the text stays inside the
            // one-line, single-quoted alert literal.
            Response.Write("<script>alert('提示信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception Excep)
        {
            Response.Write("<script>alert('错误信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            myConnection.Close();
        }      
      
    }

 //tm賠率顯示
    private void tmplshow(string vtmClassId,string vtmClass)
    {
        OleDbDataReader MyReader = null;
        try
        {
            // Used when ltype is not one of LA to LG.
            string v_tmTypeTable = "v_tmtype_a";

            // A missing ltype query value makes ToString throw; the general catch shows it as an
            // alert and no cells are filled for this class.
            string   ltype = Request.QueryString["ltype"].ToString();
            string pct = Request.QueryString["pct"].ToString(); 
            string  SubShow = Session["SubShow"].ToString(); 	

         // LA to LG select views v_tmtype_a to v_tmtype_g. Only these fixed names can ever reach
         // the FROM clause.
         switch (ltype)
        {
            case "LA":
                v_tmTypeTable = "v_tmtype_a"; 
                break;
            case "LB":
                v_tmTypeTable = "v_tmtype_b"; 
                break;
              case "LC":
                v_tmTypeTable = "v_tmtype_c"; 
                break;
             case "LD":
                v_tmTypeTable = "v_tmtype_d"; 
                break;
            case "LE":
                v_tmTypeTable = "v_tmtype_e"; 
                break;
             case "LF":
                v_tmTypeTable = "v_tmtype_f"; 
                break;
              case "LG":
                v_tmTypeTable = "v_tmtype_g"; 
                break;
        }

          // OleDb binds ? placeholders by position, not by name, so the AddWithValue calls must
          // stay in the order class id, then company number.
          OleDbCommand Comm = new OleDbCommand("SELECT  TmTypeCaption,tmje,tmNumber,TmTypePl, TmTypePla,  TmTypeId, TmClassId,TmTypeStop   FROM  "+v_tmTypeTable+" WHERE tmClassId = ?  and  cono = ?  ORDER By TmTypeCaption ",myConnection);
          Comm.Parameters.AddWithValue("@tmClassId", vtmClassId);
          Comm.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));
          // This step goes to plValueBrowse as the amount for the up and down links, so each click
          // calls addition with plus or minus 0.5.
          string lpl="0.5";          
          MyReader = Comm.ExecuteReader();
          string AdminLevel = Session["AdminLevel"].ToString();
          while (MyReader.Read())
          {
                 // If a caption has no matching HL control, FindControl returns null and the next
                 // line throws. The catch then ends the loop, so rows after it in this class are
                 // not drawn.
                 HyperLink LabPl = (HyperLink)this.FindControl("HL"+vtmClass + MyReader["TmTypeCaption"].ToString());
                 // Captions with no bets keep "0", because Chip_Money_Get only writes captions
                 // that appear in the chip sums.
                 LabPl.Text = "0";
                 // TmTypePl is reformatted with "0.###": 9.8500 becomes "9.85" and 40.000 becomes
                 // "40", with at most three decimals kept.
                 plValueBrowse(AdminLevel, vtmClass + MyReader["TmTypeCaption"].ToString(), MyReader["TmTypeStop"].ToString(), Decimal.Parse(MyReader["TmTypePl"].ToString()).ToString("0.###"), lpl);
          }
          MyReader.Close();
         
        }

      catch (OleDbException Excep)
      {
          Response.Write("<script>alert('提示信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
      }
      catch (Exception Excep)
      {
          Response.Write("<script>alert('错误信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
      }
      finally
      {
          // On error the reader is closed here, so it is not left open on the shared connection
          // when the next class is queried.
          if (MyReader != null) MyReader.Close();
      }

    }

   //tmje顯示
    private bool Chip_Money_Get(string vtmClassId, string vtmClass)
    {
      
        try
        {
               string      ltype = Request.QueryString["ltype"].ToString();
               string      pct = Request.QueryString["pct"].ToString(); 
               string      SubShow = Session["SubShow"].ToString(); 	
                 //抓全部下注单频子集填值
               ClsDataManage MyClsDataManage = new ClsDataManage(Application["TimeZone"].ToString());
               MyClsDataManage.SetMyConnection = myConnection;
               // Rows are summed per TmTypeId and caption for the session's tmwinno, company and
               // class id. tmwinno is placed in the SQL unquoted, so it is compared as a number.
               // class_id is matched as a prefix: a session value "A1" matches "A1" and "A12".
               string sqlstr = "SELECT   TmTypeId,sum( Chip_Number) as Chip_Number,sum(tmje) as tmje , TmTypeCaption   FROM v_tmwinchipsum WHERE  tmDateNo =" + Session["tmwinno"] + " and CoNo='" + Session["CoNo"] + "' and tmClassId ='"+vtmClassId+"'  and class_id like '" + Session["class_id"] + "%' group by tmDateNo,TmTypeId,TmTypeCaption   ORDER BY TmTypeId ";
                  DataSet MySet = new DataSet();
                  // The shared connection is handed to MyClsDataManage first, and the result rows
                  // are then read from the first table of MySet.
                  MyClsDataManage.GetDataSet(this.Page, ref MySet, sqlstr);
                  string AdminLevel=Session["AdminLevel"].ToString();
                  for (int i = 0; i < MySet.Tables[0].Rows.Count; i++)
                  {
                      DataRow MyRow = MySet.Tables[0].Rows[i];
                       // The letter prefix turns the caption into the HL control ID that tmplshow
                       // has already reset to "0".
                       tmjeshow(AdminLevel, vtmClass + MyRow["TmTypeCaption"].ToString(), MyRow["tmje"].ToString(), MyRow["Chip_Number"].ToString(), MyRow["TmTypeId"].ToString(), ltype, pct, SubShow);
                  }
                  MySet.Clear();
                  MySet.Dispose();
                  // Page_Load ignores this result; errors show up only as the alert written in the
                  // catch blocks.
                  return true;
        }

         catch (OleDbException Excep)
        {
             Response.Write("<script>alert('提示信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
             return false;
        }
        catch (Exception Excep)
        {
             Response.Write("<script>alert('错误信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
             return false;
        }

      
    }

      //各加盟會員設定賠率差
    private void PlDiffShow()
    {
        // The filter is fixed to the six class ids that Page_Load draws as sections A to F.
        string lwhere="tmClassId ='26' or tmClassId ='27' or tmClassId ='28' or tmClassId ='29' or tmClassId ='30' or tmClassId ='31'  ";

        // Each difference column is rounded to three decimals in SQL, and the labels below format
        // it again with "0.###".
        OleDbCommand Comm=new OleDbCommand("SELECT  SysId, TmClassId, TmClassName,  CoNo, TmSetupAuto, TmJe,Round(TmPlB,3) as TmPlB,Round(TmPlC,3) as TmPlC,Round(TmPlD,3) as TmPlD,Round(TmPlE,3) as TmPlE,Round(TmPlF,3) as TmPlF,Round(TmPlG,3) as TmPlG  FROM tmplsetupauto where ("+lwhere+") and CoNo = ?  Order by TmClassId ",myConnection);
        Comm.Parameters.AddWithValue("@CoNo", Session["CoNo"].ToString());
        OleDbDataReader MyReader = Comm.ExecuteReader();
        HtmlTableCell MyCell;
        HtmlTableRow MyRow;
        Label MyLabel;
        // n gives each name cell a unique ID and sets where each row is inserted; starting at
        // index 1 keeps TableA's first row on top and keeps rows in TmClassId order.
        int n=0;
        while (MyReader.Read())
        {
            MyRow = new HtmlTableRow();          
            MyCell = new HtmlTableCell();

            MyCell.Attributes.Add("class", "m_mem_ed");
            MyCell.InnerHtml=" "+MyReader["TmClassName"].ToString()+"";
            MyCell.ID="TmClassName"+n.ToString();
            MyRow.Controls.Add(MyCell);
            MyCell = new HtmlTableCell();
            MyCell.Align = "right";
            MyLabel = new Label();
            // The label ID is the letter column plus the class id, for example TmPlB26.
            // ButOk_Click rebuilds exactly this ID, so the two formats must match.
            MyLabel.ID = "TmPlB" + MyReader["tmClassId"].ToString();
            MyLabel.Width = Unit.Pixel(50);
            // The labels show the database values as they stand on this request, so ButOk_Click
            // always reads stored differences and never on-page edits.
            MyLabel.Text =Decimal.Parse(MyReader["TmPlB"].ToString()).ToString("0.###");
            MyCell.Controls.Add(MyLabel);
            MyRow.Controls.Add(MyCell);
            MyCell = new HtmlTableCell();
            MyCell.Align = "right";
            MyLabel = new Label();
            MyLabel.ID = "TmPlC" + MyReader["tmClassId"].ToString();
            MyLabel.Width = Unit.Pixel(50);
            MyLabel.Text = Decimal.Parse(MyReader["TmPlC"].ToString()).ToString("0.###");
            MyCell.Controls.Add(MyLabel);
            MyRow.Controls.Add(MyCell);
            MyCell = new HtmlTableCell();
            MyCell.Align = "right";
            MyLabel = new Label();
            MyLabel.ID = "TmPlD" + MyReader["tmClassId"].ToString();
            MyLabel.Width = Unit.Pixel(50);
            MyLabel.Text = Decimal.Parse(MyReader["TmPlD"].ToString()).ToString("0.###");
            MyCell.Controls.Add(MyLabel);
            MyRow.Controls.Add(MyCell);
            MyCell = new HtmlTableCell();
            MyCell.Align = "right";
            MyLabel = new Label();
            MyLabel.ID = "TmPlE" + MyReader["tmClassId"].ToString();
            MyLabel.Width = Unit.Pixel(50);
            MyLabel.Text = Decimal.Parse(MyReader["TmPlE"].ToString()).ToString("0.###");
            MyCell.Controls.Add(MyLabel);
            MyRow.Controls.Add(MyCell);
            MyCell = new HtmlTableCell();
            MyCell.Align = "right";
            MyLabel = new Label();
            MyLabel.ID = "TmPlF" + MyReader["tmClassId"].ToString();
            MyLabel.Width = Unit.Pixel(50);
            MyLabel.Text = Decimal.Parse(MyReader["TmPlF"].ToString()).ToString("0.###");
            MyCell.Controls.Add(MyLabel);
            MyRow.Controls.Add(MyCell);
            MyCell = new HtmlTableCell();
            MyCell.Align = "right";
            MyLabel = new Label();
            MyLabel.ID = "TmPlG" + MyReader["tmClassId"].ToString();
            MyLabel.Width = Unit.Pixel(50);
            MyLabel.Text = Decimal.Parse(MyReader["TmPlG"].ToString()).ToString("0.###");
            MyCell.Controls.Add(MyLabel);
            MyRow.Controls.Add(MyCell);


            MyRow.Attributes.Add("class", "m_rig");
            MyRow.Attributes.Add("onmousedown", "light_bar(this,'clk')");
            MyRow.Attributes.Add("onmouseover", "light_bar(this,'ovr')");
            MyRow.Attributes.Add("onmouseout", "light_bar(this,'out')");
            // This method has no catch of its own; a failure here propagates to Page_Load's catch,
            // which skips the cell filling that follows.
            TableA.Rows.Insert(n + 1, MyRow);
            n++;
          
        }
        MyReader.Close();



    }

    private  void plValueBrowse(string AdminLevel, string TmCaption, string TmTypeStop, string TmTypePl, string lPlValue)
    {
        try
        {
            bool IsStop;
            // Only the exact string "1" counts as stopped; anything else, including an empty
            // value, is drawn as active.
            if (TmTypeStop == "1")
            {
                IsStop = true;
            }
            else
            {
                IsStop = false;
            }

            // TS plus letter plus caption must name an existing cell, or the assignment below
            // throws and is reported as an alert.
            HtmlTableCell MyCell = (HtmlTableCell)this.FindControl("TS" + TmCaption);
             
          
            // Level "0" gets an editable block: the value in span Lab plus caption, a text box
            // TxtEditPl plus caption, and two links. For caption A plus X with step 0.5, these
            // call addition('AX',0.5) and addition('AX',-0.5). Stopped captions differ only in the
            // span's CSS class.
            if (AdminLevel == "0")
            {
                if (IsStop)
                {
                    MyCell.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + TmCaption + "\" class=\"Show_PlStop\">" + TmTypePl + "</span></td><td ><input  id=\"TxtEditPl" + TmCaption + "\" type=\"text\" style=\"WIDTH: 35px\" /></td><td ><A href=\"javascript:addition('" + TmCaption + "'," + lPlValue + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + TmCaption + "',-" + lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
                }
                else
                {
                    MyCell.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td ><span id=\"Lab" + TmCaption + "\" class=\"show_Pl\">" + TmTypePl + "</span></td><td ><input  id=\"TxtEditPl" + TmCaption + "\" type=\"text\" style=\"WIDTH: 35px\" /></td><td ><A href=\"javascript:addition('" + TmCaption + "'," + lPlValue + ")\"><img src=\"../images/2.gif\" /></A><br /><A href=\"javascript:addition('" + TmCaption + "',-" + lPlValue + ")\"><img src=\"../images/1.gif\" /></A></td></tr></table>";
                }
            }
            else
            {
                // Other levels see the value alone, with no input box and no links.
                MyCell.InnerHtml = " <table border=0  cellspacing=0 cellpadding=0> <tr> <td class=\"show_Pl\">" + TmTypePl + "</td></tr></table>";
            }


        }

        catch (OleDbException Excep)
        {
            Response.Write("<script>alert('提示信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception Excep)
        {
            Response.Write("<script>alert('错误信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }


    }

   private void  TmPropertyshow(string vtmClassId,string vField)
    {
        OleDbDataReader MyReader = null;
        try
        {
            // The parameter is compared with tmcombo.TmCaption; Page_Load passes caption keys such
            // as "wx", not class ids.
            OleDbCommand Comm=new OleDbCommand("SELECT Tmid,Tmvalue,  TmNo   FROM tmcombo WHERE TmCaption  = ? ORDER By Tmid ",myConnection);
            Comm.Parameters.AddWithValue("@TmCaption", vtmClassId);

            MyReader = Comm.ExecuteReader();

            while (MyReader.Read())
            {
                  // The chosen column's value completes the control ID, and that link then calls
                  // SelectBallType with the row's TmNo.
                  HyperLink LinkCont = (HyperLink)this.FindControl("Cont_" + MyReader[vField].ToString());
                  LinkCont.NavigateUrl = "javascript:SelectBallType('" + MyReader["TmNo"].ToString() + "')";
             }

            MyReader.Close();
        }

            catch (OleDbException Excep)
           {
                Response.Write("<script>alert('提示信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
           }
            catch (Exception Excep)
           {
               Response.Write("<script>alert('错误信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
           }
            finally
            {
                if (MyReader != null) MyReader.Close();
            }
    }

  

    private  void tmjeshow(string  AdminLevel,string TmCaption,  string vtmje, string vtmNumber, string vTmTypeId,string ltype, string lpct, string lSubShow)
    {
   
          try
        {
            HyperLink MyLab = (HyperLink)this.FindControl("HL" + TmCaption);

            // pct "1" shows only the chip count and "2" shows only tmje. "0" or any other value
            // shows both, so 12 chips with tmje 3400 display as "12/3400".
            switch (lpct)
            {
                case "0":
                    MyLab.Text = vtmNumber + "/" + vtmje;
                    break;
                case "1":
                    MyLab.Text = vtmNumber;
                    break;
                case "2":
                    MyLab.Text = vtmje;
                    break;
                default:
                    MyLab.Text = vtmNumber + "/" + vtmje;
                    break;
            }


            // The drill-down link is removed only when SubShow is "1" for a non-zero level. Level
            // "0" always keeps the link to ztoday_chip.aspx with the type id and ltype.
            if ((lSubShow == "1" && AdminLevel !="0" ))
            {
                MyLab.NavigateUrl = "";
            }
            else
            {
                MyLab.NavigateUrl = "ztoday_chip.aspx?TmTypeId=" + vTmTypeId + "&ltype=" + ltype;
            }


        }

        catch (OleDbException Excep)
        {
            Response.Write("<script>alert('提示信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception Excep)
        {
            Response.Write("<script>alert('错误信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }

    }


  protected  void ButOk_Click(object sender, EventArgs e)
    {
        try
        {

           // Only level "0" may submit; other levels return without touching the connection.
           if ((Session["AdminLevel"].ToString()) != "0") { return; }

           string AdminLevel = Session["AdminLevel"].ToString();

           string[] vBetStr = new string[] { }; 
           string[] vBetType = new string[] { };
           // The text is split into groups by '#'. Each group is classId@items, and the items are
           // split by ';' into caption$value. For example, "26@X$9.8;Y$A9.8#" gives class 26,
           // caption X with value 9.8 and caption Y with value A9.8.
           string mBetStr = WagerTxt.Value;//大項 ID@賠率$

           vBetStr = mBetStr.Split('#');
           string TmClassId;
           string TmItems;
           string TmCaption;
           string sTmPl;
           string lPlBValue, lPlCValue, lPlDValue, lPlEValue, lPlFValue, lPlGValue;

           TmClassId = "";
           TmItems = "";
           TmCaption = "";
           sTmPl = "";
           lPlBValue = "";
           lPlCValue = "";
           lPlDValue = "";
           lPlEValue = "";
           lPlFValue = "";
           lPlGValue = "";



           // This stays true only if every TmplUpdate call succeeds; the success alert depends on
           // it.
           bool lSaved = true;
           myConnection.Open();
           string pltype = "";
           string lPlAValue = "";

           pltype = Request.QueryString["ltype"].ToString();

           foreach (string BetStrOne in vBetStr)
           {
               if (BetStrOne != "")
               {
                   // A group with no '@' makes Substring get length -1 and throw. The catch then
                   // ends the whole batch, but updates already run in earlier groups stay written.
                   TmClassId = BetStrOne.Substring(0, BetStrOne.IndexOf("@"));
                   // The class id "AA" is stored as "01".
                   if (TmClassId == "AA")
                   {
                       TmClassId = "01";
                   }


                   Label lplshow;

                   
                   // When checked, lPlAValue "0" tells TmplUpdate to rewrite all seven columns
                   // using this class's difference labels. When unchecked, lPlAValue stays "" and
                   // only the column for the current ltype is written. A class id with no TmPl
                   // label gives null here and ends the batch through the catch.
                   if (ButPlValue.Checked)
                   {
                    lPlAValue = "0";
                    lplshow = (Label)this.FindControl("TmPlB" + TmClassId);
                    lPlBValue = lplshow.Text;

                    lplshow = (Label)this.FindControl("TmPlC" + TmClassId);
                    lPlCValue = lplshow.Text;

                    lplshow = (Label)this.FindControl("TmPlD" + TmClassId);
                    lPlDValue =  lplshow.Text;

                    lplshow = (Label)this.FindControl("TmPlE" + TmClassId);
		    lPlEValue =  lplshow.Text;

		    lplshow = (Label)this.FindControl("TmPlF" + TmClassId);
                    lPlFValue =  lplshow.Text;

                 	lplshow = (Label)this.FindControl("TmPlG" + TmClassId);
                     lPlGValue = lplshow.Text;
                   }
                  
                   // Items keep everything after the first '@', so a caption or value can't itself
                   // contain '@'.
                   TmItems = BetStrOne.Substring(BetStrOne.IndexOf("@") + 1);
                   vBetType = TmItems.Split(';');


                   foreach (string BetOne in vBetType)
                   {
                       if (BetOne != "")
                       {
                           // An item without '$' throws in Substring and ends the batch, just as a
                           // group without '@' does.
                           TmCaption = BetOne.Substring(0, BetOne.IndexOf("$"));

                           sTmPl = BetOne.Substring(BetOne.IndexOf("$") + 1);

                           // The &= keeps the loop going after a failed item; TmplUpdate has
                           // already shown its own alert, and the final success message is then
                           // withheld.
                           lSaved &= TmplUpdate(AdminLevel, TmClassId, TmCaption, pltype, sTmPl, lPlAValue, lPlBValue, lPlCValue, lPlDValue, lPlEValue, lPlFValue, lPlGValue);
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



        catch (OleDbException Excep)
        {
            Response.Write("<script>alert('提示信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception Excep)
        {
            Response.Write("<script>alert('错误信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            myConnection.Close();
        }
    }

   private bool TmplUpdate(string AdminLevel, string vtmClassId, string TmCaption, string vTmType, string TmPl, string lPlAValue, string lPlBValue, string lPlCValue, string lPlDValue, string lPlEValue, string lPlFValue, string lPlGValue)
    {
        try
        {
            // vField is the single column written when the ButPlValue box is unchecked. lSql holds
            // the seven-column assignment used when it is checked, and the database evaluates the
            // arithmetic in that text.
            string vField = "TmTypePl";
            string lSql = "";

        switch (vTmType)
        {
            case "LA":
                vField = "TmTypePl"; 
                // For LA the entered value becomes the base column, and each other column is the
                // base plus its difference. Entering 40 with a B difference of 0.5 sets TmTypePl_b
                // to 40+(0.5), which is 40.5.
                lSql = "TmTypePl =" + TmPl + ",TmTypePl_b =" + TmPl + "+(" + lPlBValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "),TmTypePl_e =" + TmPl + "+(" + lPlEValue + "),TmTypePl_f =" + TmPl + "+(" + lPlFValue + "),TmTypePl_g =" + TmPl + "+(" + lPlGValue + ") ";
                break;
            case "LB":
                vField = "TmTypePl_b"; 
                // For LB the entered value is B's value. The base is that value minus B's
                // difference, and every column is the value plus its own difference minus B's.
                // With a value of 39.5, B 0.5 and C 1, this gives a base of 39, b of 39.5 and c of
                // 40. LC to LG follow the same pattern with their own difference.
                lSql = "TmTypePl =" + TmPl + "-(" + lPlBValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlBValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlBValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlBValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlBValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlBValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlBValue + ") ";
                break;
            case "LC":
                vField = "TmTypePl_c";
                lSql = "TmTypePl =" + TmPl + "-(" + lPlCValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlCValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlCValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlCValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlCValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlCValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlCValue + ") ";
                break;
            case "LD":
                vField = "TmTypePl_d"; 
                lSql = "TmTypePl =" + TmPl + "-(" + lPlDValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlDValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlDValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlDValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlDValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlDValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlDValue + ") ";
                break;
            case "LE":
                vField = "TmTypePl_E";
                lSql = "TmTypePl =" + TmPl + "-(" + lPlEValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlEValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlEValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlEValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlEValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlEValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlEValue + ") ";
                break;
            case "LF":
                vField = "TmTypePl_F";
                lSql = "TmTypePl =" + TmPl + "-(" + lPlFValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlFValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlFValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlFValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlFValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlFValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlFValue + ") ";
                break;
            case "LG":
                vField = "TmTypePl_G";
                lSql = "TmTypePl =" + TmPl + "-(" + lPlGValue + "),TmTypePl_b =" + TmPl + "+(" + lPlBValue + "-" + lPlGValue + "),TmTypePl_c =" + TmPl + "+(" + lPlCValue + "-" + lPlGValue + "),TmTypePl_d =" + TmPl + "+(" + lPlDValue + "-" + lPlGValue + "),TmTypePl_E =" + TmPl + "+(" + lPlEValue + "-" + lPlGValue + "),TmTypePl_F =" + TmPl + "+(" + lPlFValue + "-" + lPlGValue + "),TmTypePl_G =" + TmPl + "+(" + lPlGValue + "-" + lPlGValue + ") ";
                break;
        }



        // An ltype outside LA to LG leaves lSql empty, so a full update builds "set  where" and
        // fails in the database; the OleDb catch reports it.
        string sql = "";
        string lTmTypeStop_Value = "0";

        // A leading "A" sets all seven stop flags and "B" clears them; neither writes a Pl value.
        // The rest of the text is used only to redraw the cell. An empty value makes Substring
        // throw, and the method returns false.
        switch (TmPl.Substring(0, 1).ToUpper())
        {
            case "A":
                sql = "update tmtype  set TmTypeStop = 1,TmTypeStop_B = 1,TmTypeStop_C = 1,TmTypeStop_D = 1, TmTypeStop_E = 1,TmTypeStop_F = 1,TmTypeStop_G = 1  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                lTmTypeStop_Value = "1";
                TmPl = TmPl.Substring(1);
                break;
            case "B":
                sql = "update tmtype  set TmTypeStop = 0,TmTypeStop_B = 0,TmTypeStop_C = 0,TmTypeStop_D = 0, TmTypeStop_E = 0,TmTypeStop_F = 0,TmTypeStop_G = 0  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                lTmTypeStop_Value = "0";
                TmPl = TmPl.Substring(1);
                break;
            default:
                decimal lPlNumber;
                // The value is checked with the invariant culture before it is put into the SQL
                // text. "9.85" passes, while "9,85" and "abc" throw and are reported.
                if (!decimal.TryParse(TmPl, NumberStyles.Float, CultureInfo.InvariantCulture, out lPlNumber))
                {
                    throw new FormatException("赔率格式错误：" + TmPl);
                }

                // "0" comes only from ButOk_Click when ButPlValue is checked.
                if (lPlAValue == "0")
                {
                    sql = "update tmtype  set " + lSql + " where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";
                }
                else
                {

                    sql = "update tmtype  set " + vField + " =" + TmPl + "  where TmTypeCaption  = ? and tmClassId = ? and  cono = ?";


                }
                break;

        }



        // The parameters are added in the same order as the ? marks: caption, class id, then
        // company number.
        OleDbCommand myCommand = new OleDbCommand(sql, myConnection);
        myCommand.Parameters.AddWithValue("@TmTypeCaption", TmCaption);
        myCommand.Parameters.AddWithValue("@tmClassId", vtmClassId);
        myCommand.Parameters.AddWithValue("@cono", Convert.ToString(Session["CoNo"]));

        // The cell is redrawn only when a row changed. In the default branch the stop flag passed
        // is "0", so the cell is drawn in the active style even if the row is stopped.
        if (myCommand.ExecuteNonQuery() > 0)
        {
            string lpl = "0.5";
            // Class ids map to the same letters as in Page_Load. "01", which ButOk_Click makes
            // from "AA", matches no case, so no cell is redrawn for it.
            switch (vtmClassId)
            {
                case "26":
                    this.plValueBrowse(AdminLevel, "A" + TmCaption, lTmTypeStop_Value, TmPl, lpl);
                    break;  
                case "27":
                    this.plValueBrowse(AdminLevel, "B" + TmCaption, lTmTypeStop_Value, TmPl, lpl);
                    break;
                case "28":
                    this.plValueBrowse(AdminLevel, "C" + TmCaption, lTmTypeStop_Value, TmPl, lpl);
                    break;
                case "29":
                    this.plValueBrowse(AdminLevel, "D" + TmCaption, lTmTypeStop_Value, TmPl, lpl);
                    break;
                case "30":
                    this.plValueBrowse(AdminLevel, "E" + TmCaption, lTmTypeStop_Value, TmPl, lpl);
                    break;
                case "31":
                    this.plValueBrowse(AdminLevel, "F" + TmCaption, lTmTypeStop_Value, TmPl, lpl); 
                    break;  
            }
        }
        // The method returns true even when no row matched. Only an exception makes it return
        // false.
        return true;
        }

        catch (OleDbException Excep)
        {
            Response.Write("<script>alert('提示信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (Exception Excep)
        {
            Response.Write("<script>alert('错误信息！ " + Excep.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }

}
