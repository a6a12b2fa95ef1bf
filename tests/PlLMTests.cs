/*
 * Tests the joint-bet odds page, where many items carry second odds beside the first. It covers
 * the displayed values, step sizes and class order, the agent's read-only view, and saving,
 * spreading across tiers and suspending.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Page PlLM: joint bets with second odds (TmTypePlA) for classes 10 11 38 39 43..48.
public class PlLMTests : IClassFixture<Site>
{
    const string Page = "admin/Z_MWebLh/PlLM.aspx?ltype=";
    readonly Site site;

    public PlLMTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void ShowsOddsSecondOddsAndOffsetsInShowOrder()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.Get(Page + "LC&pct=0");
        Assert.Equal("4.3", admin.Odds("2y"));
        Assert.Equal("3.7", admin.Odds("2yA"));
        Assert.Equal("1/45", admin.Stakes("2y"));
        Assert.Equal("1/5", admin.Stakes("sz4"));
        Assert.Contains("addition('2yA',1)", admin.Html);
        Assert.Contains("addition('lmOddA',0.1)", admin.Html);
        Assert.Contains("addition('3z2',1)", admin.Html);
        // Collects the class numbers of the TmPlB offset fields in page order, to check the order
        // in which the classes are shown.
        var order = Regex.Matches(admin.Html, "id=\"TmPlB(\\d\\d)\"");
        Assert.Equal("08 11 10 09 12 25 38 39 43 44 45 46 47 48", string.Join(" ", order.Select(m => m.Groups[1].Value)));

        var agent = site.SignIn("agent", "agent123");
        agent.Get(Page + "LA&pct=0");
        Assert.Null(agent.Odds("2yA"));
        Assert.Contains("<td class=\"show_Pl\">3.9</td>", agent.Html);
    }

    [Fact]
    public void SavesFirstAndSecondOddsIntoTheirOwnColumns()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.SaveOdds(Page + "LA&pct=0", "10@3y$12.5;3yA$10.5;#");
        Assert.Equal("12.5", admin.Odds("3y"));
        Assert.Equal("10.5", admin.Odds("3yA"));
        // The expected value pairs TmTypePl and TmTypePlA separated by a bar, checking that each
        // odds value landed in its own column.
        Assert.Equal("12.5|10.5", site.Sql("SELECT TmTypePl, TmTypePlA FROM tmtype WHERE tmClassId = '10' AND TmTypeCaption = '3y'"));

        // An all-tier save of second odds 1.8 from LB yields 1.79 on LC and 1.81 on LA, while
        // lmEven's first odds read 1.88.
        admin.SaveOdds(Page + "LB&pct=0", "38@lmEvenA$1.8;#", allTiers: true);
        Assert.Contains("addition('lmEvenA',0.1)", admin.Html);
        admin.Get(Page + "LC&pct=0");
        Assert.Equal("1.79", admin.Odds("lmEvenA"));
        Assert.Equal("1.88", admin.Odds("lmEven"));
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("1.81", admin.Odds("lmEvenA"));

        // Suspending zh1 also marks zh1A as stopped, and resuming through zh1A clears zh1, so one
        // flag covers both odds of an item.
        admin.SaveOdds(Page + "LA&pct=0", "43@zh1$A;#");
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("Show_PlStop", admin.OddsClass("zh1"));
        Assert.Equal("Show_PlStop", admin.OddsClass("zh1A"));
        admin.SaveOdds(Page + "LA&pct=0", "43@zh1A$B;#");
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("show_Pl", admin.OddsClass("zh1"));
    }
}
