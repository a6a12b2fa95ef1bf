/*
 * Checks the PlZmYL page for classes 16, 17, 18 and 35: admins see editable cells with stakes and
 * offsets, agents see read-only cells, and saves through WagerTxt are checked per tier, including
 * rejection of values that are not plain decimals.
 */
using Xunit;

// Page PlZmYL: main-number two-sided bets, classes 16 17 18 35.
public class PlZmYLTests : IClassFixture<Site>
{
    const string Page = "admin/Z_MWebLh/PlZmYL.aspx?ltype=";
    readonly Site site;

    public PlZmYLTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void ShowsTheFourClassesWithStakesAndOffsets()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("1.9", admin.Odds("Z1Odd"));
        Assert.Equal("2.8", admin.Odds("Z6Red"));
        Assert.Equal("1/35", admin.Stakes("Z1Odd"));
        Assert.Equal("-0.12", admin.Offset("TmPlG35"));

        var agent = site.SignIn("agent", "agent123");
        agent.Get(Page + "LA&pct=0");
        // Odds matches only the admin span, so null here together with the plain td shows the
        // agent gets a read-only cell.
        Assert.Null(agent.Odds("Z1Odd"));
        Assert.Contains("<td class=\"show_Pl\">1.9</td>", agent.Html);
    }

    [Fact]
    public void SavesSingleAndLinkedOddsOnlyFromPlainNumbers()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.SaveOdds(Page + "LA&pct=0", "16@Z2Odd$1.95;#");
        // One allTiers save of 1.9 from tier LB is read back as 1.91 in LA and 1.89 in LC.
        admin.SaveOdds(Page + "LB&pct=0", "17@Z2Big$1.9;#", allTiers: true);
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("1.95", admin.Odds("Z2Odd"));
        Assert.Equal("1.91", admin.Odds("Z2Big"));
        admin.Get(Page + "LC&pct=0");
        Assert.Equal("1.89", admin.Odds("Z2Big"));

        // Both 1e1 and x are answered with a script alert beginning with this text, and the reload
        // after them shows Z3SumOdd still at its seeded 1.9.
        admin.SaveOdds(Page + "LA&pct=0", "18@Z3SumOdd$1e1;#");
        Assert.Contains(admin.Alerts(), a => a.StartsWith("错误信息！"));
        admin.SaveOdds(Page + "LA&pct=0", "18@Z3SumOdd$x;#", allTiers: true);
        Assert.Contains(admin.Alerts(), a => a.StartsWith("错误信息！"));
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("1.9", admin.Odds("Z3SumOdd"));

        admin.SaveOdds(Page + "LA&pct=0", "35@Z4Blue$A;#");
        // The stopped style set from tier LA is read on the LD page, and the B save's own response
        // shows it cleared.
        admin.Get(Page + "LD&pct=0");
        Assert.Equal("Show_PlStop", admin.OddsClass("Z4Blue"));
        admin.SaveOdds(Page + "LA&pct=0", "35@Z4Blue$B;#");
        Assert.Equal("show_Pl", admin.OddsClass("Z4Blue"));
    }
}
