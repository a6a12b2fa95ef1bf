/*
 * Tests the page that shows two boards side by side. It covers odds, stake figures, tier offsets
 * and step buttons for each board, the read-only view for a lower manager, and saving, suspending
 * and resuming entries through the shared site fixture.
 */
using Xunit;

// B-board page PlBTmZm: class 41 in cells prefixed A, class 42 in cells prefixed B.
public class PlBTmZmTests : IClassFixture<Site>
{
    const string Page = "admin/Z_MWebLh/PlBTmZm.aspx?ltype=";
    readonly Site site;

    public PlBTmZmTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void ShowsBothBoardsWithTheirOwnStep()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("41.5", admin.Odds("A07"));
        Assert.Equal("6.9", admin.Odds("B07"));
        Assert.Equal("1/60", admin.Stakes("A07"));
        Assert.Equal("1/40", admin.Stakes("B07"));
        Assert.Equal("-0.05", admin.Offset("TmPlB42"));
        Assert.Contains("addition('A07',0.5)", admin.Html);
        Assert.Contains("addition('B07',0.01)", admin.Html);

        var agent = site.SignIn("agent", "agent123");
        agent.Get(Page + "LD&pct=0");
        // The agent gets no editable odds input, only the plain value in a show_Pl cell.
        Assert.Null(agent.Odds("A07"));
        Assert.Contains("<td class=\"show_Pl\">40</td>", agent.Html);
        Assert.Equal("1/60", agent.Stakes("A07"));
        Assert.Equal("0", agent.Stakes("B07"));
    }

    [Fact]
    public void SavesEachBoardIntoItsOwnCell()
    {
        var admin = site.SignIn("admin", "admin123");
        // The posted string holds one class@item$value;# group per board, so one save changes A08
        // and B08 together.
        admin.SaveOdds(Page + "LA&pct=0", "41@08$42;#42@08$7.1;#");
        Assert.Equal("42", admin.Odds("A08"));
        Assert.Equal("7.1", admin.Odds("B08"));
        Assert.Contains("addition('B08',0.01)", admin.Html);
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("42", admin.Odds("A08"));
        Assert.Equal("7.1", admin.Odds("B08"));
        // Class 01 still holds 40.0 for item 08, so a save on this page changes only the boards'
        // own classes.
        Assert.Equal("40.0", site.Sql("SELECT TmTypePl FROM tmtype WHERE tmClassId = '01' AND TmTypeCaption = '08'"));

        // A value of A suspends an item and B resumes it, and the resumed state also shows on tier
        // LF.
        admin.SaveOdds(Page + "LA&pct=0", "42@09$A;#");
        Assert.Equal("Show_PlStop", admin.OddsClass("B09"));
        admin.SaveOdds(Page + "LA&pct=0", "42@09$B;#");
        admin.Get(Page + "LF&pct=0");
        Assert.Equal("show_Pl", admin.OddsClass("B09"));
    }
}
