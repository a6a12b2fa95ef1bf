/*
 * Checks the PlZmTm odds page over HTTP against a shared Site, first reading seeded odds, stakes
 * and offsets, then posting edits and reading them back; every fact here uses the same site and
 * database, so saved values carry over.
 */
using Xunit;

// Page PlZmTm: main numbers 1 to 6 as special, classes 26 to 31 in cells prefixed A to F.
public class PlZmTmTests : IClassFixture<Site>
{
    const string Page = "admin/Z_MWebLh/PlZmTm.aspx?ltype=";
    readonly Site site;

    public PlZmTmTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void ShowsTheSixTablesAndHidesThemFromLowerLevelsOutOfPlay()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.Get(Page + "LB&pct=0");
        Assert.Equal("39", admin.Odds("A07"));
        Assert.Equal("38.5", admin.Odds("F07"));
        Assert.Equal("1/15", admin.Stakes("A07"));
        Assert.Equal("1/25", admin.Stakes("F07"));
        Assert.Equal("-1.5", admin.Offset("TmPlB31"));

        site.WhileDrawStopped(() =>
        {
            var agent = site.SignIn("agent", "agent123");
            agent.Get(Page + "LA&pct=0");
            // The agent gets no odds table while the draw is stopped, and the draw is put back in
            // play even if this assertion throws.
            Assert.DoesNotContain("id=\"glist_table", agent.Html);
        });
    }

    [Fact]
    public void SavesExactlyTheCellsOfTheirClasses()
    {
        var admin = site.SignIn("admin", "admin123");
        // Each entry reads class@caption$value;# so class 26 writes A10 and class 31 writes F10,
        // checked first on the page the post returns.
        admin.SaveOdds(Page + "LA&pct=0", "26@10$41;#31@10$42;#");
        Assert.Equal("41", admin.Odds("A10"));
        Assert.Equal("42", admin.Odds("F10"));
        // Reloading shows both values were stored while B10, in neither class, still reads 40.
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("41", admin.Odds("A10"));
        Assert.Equal("40", admin.Odds("B10"));
        Assert.Equal("42", admin.Odds("F10"));

        // With allTiers an LB save of 38 shows as 37 in tier LC, and E11 beside it reads 38.
        admin.SaveOdds(Page + "LB&pct=0", "31@11$38;#", allTiers: true);
        admin.Get(Page + "LC&pct=0");
        Assert.Equal("37", admin.Odds("F11"));
        Assert.Equal("38", admin.Odds("E11"));

        // Value A puts the cell in the stopped style and B takes it back to show_Pl.
        admin.SaveOdds(Page + "LA&pct=0", "29@12$A;#");
        Assert.Equal("Show_PlStop", admin.OddsClass("D12"));
        admin.SaveOdds(Page + "LA&pct=0", "29@12$B;#");
        Assert.Equal("show_Pl", admin.OddsClass("D12"));
    }
}
