/*
 * Tests the one-zodiac and tail-number odds page. It covers each zodiac's numbers and odds, stake
 * figures, hiding from an agent while the draw is stopped, and which posted values are saved.
 */
using Xunit;

// Page PlYxWs: one-zodiac (class 19, with its numbers) and tail-number (class 24) bets.
public class PlYxWsTests : IClassFixture<Site>
{
    const string Page = "admin/Z_MWebLh/PlYxWs.aspx?ltype=";
    readonly Site site;

    public PlYxWsTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void ShowsZodiacsWithTheirNumbersAndTails()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.Get(Page + "LE&pct=0");
        // Each zodiac's cell lists its numbers, for yx1 from 01 to 49 in steps of 12.
        Assert.Contains("<td id=\"TmNoyx1\">01,13,25,37,49</td>", admin.Html);
        Assert.Equal("1.76", admin.Odds("yx1"));
        Assert.Equal("1.76", admin.Odds("ws9"));
        Assert.Equal("1/65", admin.Stakes("yx1"));
        Assert.Equal("1/75", admin.Stakes("ws0"));

        site.WhileDrawStopped(() =>
        {
            var agent = site.SignIn("agent", "agent123");
            agent.Get(Page + "LA&pct=0");
            Assert.DoesNotContain("id=\"glist_table\"", agent.Html);
            Assert.DoesNotContain("id=\"TableA\"", agent.Html);
        });
    }

    [Fact]
    public void SavesPlainNumbersAndLeavesOtherValues()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.SaveOdds(Page + "LA&pct=0", "19@yx2$1.85;#24@ws1$1.9;#");
        // An all-tier save of 1.8 from LF gives 1.85 on LA and 1.84 on LB.
        admin.SaveOdds(Page + "LF&pct=0", "24@ws2$1.8;#", allTiers: true);
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("1.85", admin.Odds("yx2"));
        Assert.Equal("1.9", admin.Odds("ws1"));
        Assert.Equal("1.85", admin.Odds("ws2"));
        admin.Get(Page + "LB&pct=0");
        Assert.Equal("1.84", admin.Odds("ws2"));

        // Exponent notation is not taken as a plain number, so yx3 keeps 1.8.
        admin.SaveOdds(Page + "LA&pct=0", "19@yx3$1e1;#");
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("1.8", admin.Odds("yx3"));

        // A suspends and B resumes, and each is visible right after the save.
        admin.SaveOdds(Page + "LA&pct=0", "19@yx4$A;#");
        Assert.Equal("Show_PlStop", admin.OddsClass("yx4"));
        admin.SaveOdds(Page + "LA&pct=0", "19@yx4$B;#");
        Assert.Equal("show_Pl", admin.OddsClass("yx4"));
    }
}
