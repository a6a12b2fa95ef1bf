//------------------------------------------------------------------------------
// Controls of the page markup that the code-behind uses by name.
//------------------------------------------------------------------------------

public partial class adminZ_MWebLh_PlZmTm {
    protected global::System.Web.UI.WebControls.Label LabNowDate;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwinnoA;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwinnoB;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwinnoC;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwinnoD;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwinnoE;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwinnoF;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwindateA;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwindateB;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwindateC;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwindateD;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwindateE;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwindateF;
    protected global::System.Web.UI.HtmlControls.HtmlTable TSetupPl;
    protected global::System.Web.UI.HtmlControls.HtmlTable TableA;
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table;
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table_t2;
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table_t3;
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table_t4;
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table_t5;
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table_t6;
    protected global::System.Web.UI.HtmlControls.HtmlInputText WagerTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox ButPlValue;
    protected global::System.Web.UI.WebControls.Button ButOk;
}
