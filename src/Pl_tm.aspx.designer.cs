//------------------------------------------------------------------------------
// Controls of the page markup that the code-behind uses by name.
//------------------------------------------------------------------------------

public partial class adminZ_MWebLh_PlTm {
    protected global::System.Web.UI.WebControls.Label LabNowDate;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell Labtmwinno;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell Labtmwindate;
    protected global::System.Web.UI.HtmlControls.HtmlTable TSetupPl;
    protected global::System.Web.UI.HtmlControls.HtmlTable TableA;
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow line_window;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tmSubShow;
    protected global::System.Web.UI.HtmlControls.HtmlInputText WagerTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox ButPlValue;
    protected global::System.Web.UI.WebControls.Button ButOk;
}
