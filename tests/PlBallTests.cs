/*
 * Tests the half-wave odds page. It covers what an admin and an agent see, hiding the odds while
 * the draw is stopped, single-tier and all-tier saves, and refusing malformed odds.
 */
using Xunit;

// Page PlBall: half-wave bets, class 21, stakes read with parameters.
public class PlBallTests : IClassFixture<Site>
{
    const string Page = "admin/Z_MWebLh/PlBall.aspx?ltype=";
    readonly Site site;

    public PlBallTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void ShowsClass21AndHidesItFromLowerLevelsOutOfPlay()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.Get(Page + "LA&pct=2");
        Assert.Equal("5.6", admin.Odds("rOdd"));
        // With pct=2 the stakes cell shows a single figure, 55.
        Assert.Equal("55", admin.Stakes("rOdd"));
        Assert.Equal("-0.05", admin.Offset("TmPlB21"));
        Assert.Contains("addition('rOdd',0.05)", admin.Html);

        var agent = site.SignIn("agent", "agent123");
        agent.Get(Page + "LA&pct=0");
        Assert.Contains("<td class=\"show_Pl\">5.6</td>", agent.Html);
        // WhileDrawStopped runs the check with the draw stopped, and the agent's page then has no
        // odds table.
        site.WhileDrawStopped(() =>
        {
            agent.Get(Page + "LA&pct=0");
            Assert.DoesNotContain("id=\"glist_table\"", agent.Html);
        });
    }

    [Fact]
    public void SavesSingleAndLinkedOddsAndRefusesNonNumbers()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.SaveOdds(Page + "LA&pct=0", "21@gOdd$5.7;#");
        // An all-tier save spreads one tier's value to every tier and keeps their offsets: 5.5
        // posted on LD shows as 5.65 on LA and 5.35 on LG.
        admin.SaveOdds(Page + "LD&pct=0", "21@gEven$5.5;#", allTiers: true);
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("5.7", admin.Odds("gOdd"));
        Assert.Equal("5.65", admin.Odds("gEven"));
        admin.Get(Page + "LG&pct=0");
        Assert.Equal("5.35", admin.Odds("gEven"));

        // A comma decimal is refused with an alert, and the stored bOdd stays 5.6.
        admin.SaveOdds(Page + "LA&pct=0", "21@bOdd$5,5;#", allTiers: true);
        Assert.Contains("错误信息！ 赔率数值无效", admin.Alerts());
        Assert.Equal("5.6", site.Sql("SELECT TmTypePl FROM tmtype WHERE tmClassId = '21' AND TmTypeCaption = 'bOdd'"));

        admin.SaveOdds(Page + "LA&pct=0", "21@bBig$A;#");
        Assert.Equal("Show_PlStop", admin.OddsClass("bBig"));
        admin.SaveOdds(Page + "LA&pct=0", "21@bBig$B;#");
        admin.Get(Page + "LB&pct=0");
        Assert.Equal("show_Pl", admin.OddsClass("bBig"));
    }
}
