//------------------------------------------------------------------------------
// Controls of the page markup that the code-behind uses by name.
//------------------------------------------------------------------------------

public partial class TmPlAdminPage {
    protected global::System.Web.UI.WebControls.Label LabNowDate;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwinnoA;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwinnoB;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwindateA;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell LabtmwindateB;
    protected global::System.Web.UI.HtmlControls.HtmlTable TSetupPl;
    protected global::System.Web.UI.HtmlControls.HtmlTable TableA;
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table;
    protected global::System.Web.UI.HtmlControls.HtmlTable glist_table_zm;
    protected global::System.Web.UI.HtmlControls.HtmlInputText WagerTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox ButPlValue;
    protected global::System.Web.UI.WebControls.Button ButOk;
}
