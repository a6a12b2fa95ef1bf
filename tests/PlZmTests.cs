/*
 * Tests the main-number odds page. It covers odds, stakes, step sizes and property-link selections
 * for an admin, and the read-only view for an agent. It also covers copying class 05 saves onto
 * class 42, with and without the company shift, plus suspension.
 */
using Xunit;

// Page PlZm: main numbers 05 with 06 and 07; saving 05 repeats on 42 with zmAtoBValue.
public class PlZmTests : IClassFixture<Site>
{
    const string Page = "admin/Z_MWebLh/PlZm.aspx?ltype=";
    readonly Site site;

    public PlZmTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void ShowsTheThreeClassesWithStepsAndPropertyLinks()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.Get(Page + "LA&pct=1");
        Assert.Equal("6.8", admin.Odds("07"));
        // With pct=1 the stakes show only the first figure.
        Assert.Equal("1", admin.Stakes("07"));
        Assert.Equal("1", admin.Stakes("ZhOdd"));
        Assert.Equal("-0.05", admin.Offset("TmPlB42"));
        Assert.Contains("addition('07',0.1)", admin.Html);
        Assert.Contains("addition('ZhOdd',0.01)", admin.Html);
        // The property link Cont_wx_j selects numbers starting 05,10,15.
        Assert.Contains("id=\"Cont_wx_j\" href=\"javascript:SelectBallType(&#39;05,10,15", admin.Html);

        var agent = site.SignIn("agent", "agent123");
        agent.Get(Page + "LA&pct=0");
        Assert.Null(agent.Odds("07"));
        Assert.Contains("<td class=\"show_Pl\">6.8</td>", agent.Html);
    }

    [Fact]
    public void SavingClass05RepeatsOnClass42WithTheCompanyShift()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.SaveOdds(Page + "LA&pct=0", "05@11$7;#06@ZhEven$1.95;#");
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("7", admin.Odds("11"));
        Assert.Equal("1.95", admin.Odds("ZhEven"));
        // Without a company shift, 7 saved on class 05 lands as 6.9 on class 42.
        Assert.Equal("6.9", site.Sql("SELECT TmTypePl FROM tmtype WHERE tmClassId = '42' AND TmTypeCaption = '11'"));

        // zmAtoBValue is set here and reset in finally so that later tests start from 0.
        site.Sql("UPDATE company SET zmAtoBValue = 0.5");
        try
        {
            admin.SaveOdds(Page + "LB&pct=0", "05@12$7;#");
            admin.Get(Page + "LB&pct=0");
            Assert.Equal("7", admin.Odds("12"));
            // 42 on tier B: 7 - offset B of 05 (-0.1) + offset B of 42 (-0.05) + 0.5
            admin.Get("admin/Z_MWebLh/PlBTmZm.aspx?ltype=LB&pct=0");
            // The copied value is read back on the B-board page, where class 42 sits in cells
            // prefixed B.
            Assert.Equal("7.55", admin.Odds("B12"));
        }
        finally
        {
            site.Sql("UPDATE company SET zmAtoBValue = 0");
        }

        // A suspends item 13 and B resumes it, which is seen on tier LE.
        admin.SaveOdds(Page + "LA&pct=0", "05@13$A;#");
        Assert.Equal("Show_PlStop", admin.OddsClass("13"));
        admin.SaveOdds(Page + "LA&pct=0", "05@13$B;#");
        admin.Get(Page + "LE&pct=0");
        Assert.Equal("show_Pl", admin.OddsClass("13"));
    }
}
