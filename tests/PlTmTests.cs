/*
 * Tests login and the special-number odds page. It covers the redirect to the login page without a
 * session, wrong passwords, and the landing page after login. It also covers per-tier odds and
 * offsets, stake figures in the three pct modes, and single-tier and all-tier saves. The rest
 * cover suspension, invalid input, copying class 01 onto class 41, and what an agent may see and
 * change.
 */
using System.Linq;
using Xunit;

// Sign-in and the special-number odds page PlTm (classes 01 02 03 04 37, 01 repeated on 41).
public class PlTmTests : IClassFixture<Site>
{
    const string Page = "admin/Z_MWebLh/PlTm.aspx?ltype=";
    readonly Site site;

    public PlTmTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void SignInChecksThePasswordAndOpensTheSpecialNumberPage()
    {
        // A browser that never signed in has no ManageUser in Session, so the page ends on
        // Login.aspx.
        var stranger = new Browser(site);
        stranger.Get(Page + "LA&pct=0");
        Assert.EndsWith("/Login.aspx", stranger.Url.AbsolutePath);

        var wrong = site.SignIn("admin", "nope");
        Assert.Contains(wrong.Alerts(), a => a.StartsWith("提示信息！"));
        wrong.Get(Page + "LA&pct=0");
        Assert.EndsWith("/Login.aspx", wrong.Url.AbsolutePath);

        var admin = site.SignIn("admin", "admin123");
        Assert.Equal("/admin/Z_MWebLh/PlTm.aspx", admin.Url.AbsolutePath);
        // Login redirects to PlTm with ltype LA and pct 0, matching the address in ManageLogin.
        Assert.Equal("?ltype=LA&pct=0", admin.Url.Query);
        Assert.Equal("40", admin.Odds("01"));
        Assert.Equal("2.8", admin.Odds("TmRed"));
    }

    [Fact]
    public void ShowsOddsOfTheTierAndStakesOfTheCurrentDraw()
    {
        var admin = site.SignIn("admin", "admin123");
        admin.Get(Page + "LC&pct=0");
        Assert.Equal("38", admin.Odds("49"));
        Assert.Equal("1.88", admin.Odds("TmOdd"));
        // Offset fields hold the per-tier shift, for example -2 for class 01 on tier C.
        Assert.Equal("-2", admin.Offset("TmPlC01"));
        Assert.Equal("-0.5", admin.Offset("TmPlB41"));
        // Menu links keep the current ltype and pct.
        Assert.Contains("<a href=\"PlYxWs.aspx?ltype=LC&amp;pct=0\">", admin.Html);
        // With pct=0 the stakes show as two figures joined by a slash, and pct=1 and pct=2 show
        // each figure alone, 2 and 300 for item 07.
        Assert.Equal("2/300", admin.Stakes("07"));
        Assert.Equal("1/50", admin.Stakes("TmOdd"));
        // An item with no stakes shows 0.
        Assert.Equal("0", admin.Stakes("08"));
        Assert.Contains("ztoday_chip.aspx?TmTypeId=", admin.Html);
        admin.Get(Page + "LA&pct=1");
        Assert.Equal("2", admin.Stakes("07"));
        admin.Get(Page + "LA&pct=2");
        Assert.Equal("300", admin.Stakes("07"));
        Assert.Contains("href=\"javascript:SelectBallType(&#39;01,02,07,08,12", admin.Html);
    }

    [Fact]
    public void SavesOneTierOnly()
    {
        var admin = site.SignIn("admin", "admin123");
        // Two class@item$value;# groups in one post update two classes on tier LA only, while LB
        // keeps 39 for item 05.
        admin.SaveOdds(Page + "LA&pct=0", "01@05$42.5;#02@TmEven$1.95;#");
        Assert.Contains("提示信息！赔率提交完成！", admin.Alerts());
        Assert.Equal("42.5", admin.Odds("05"));
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("42.5", admin.Odds("05"));
        Assert.Equal("1.95", admin.Odds("TmEven"));
        admin.Get(Page + "LB&pct=0");
        Assert.Equal("39", admin.Odds("05"));
    }

    [Fact]
    public void SavesAllTiersKeepingTheOffsets()
    {
        var admin = site.SignIn("admin", "admin123");
        // 41 posted on LB becomes 40 on LC and 42 on LA, and TmTypePl_g holds 36.0, so every tier
        // moves by the same amount.
        admin.SaveOdds(Page + "LB&pct=0", "01@06$41;#", allTiers: true);
        admin.Get(Page + "LC&pct=0");
        Assert.Equal("40", admin.Odds("06"));
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("42", admin.Odds("06"));
        Assert.Equal("36.0", site.Sql("SELECT TmTypePl_g FROM tmtype WHERE tmClassId = '01' AND TmTypeCaption = '06'"));
    }

    [Fact]
    public void SuspendsAndResumesAnItemOnEveryTier()
    {
        var admin = site.SignIn("admin", "admin123");
        // A suspension saved from LA also shows on LE, where the odds still read 36.
        admin.SaveOdds(Page + "LA&pct=0", "01@09$A;#");
        Assert.Equal("Show_PlStop", admin.OddsClass("09"));
        admin.Get(Page + "LE&pct=0");
        Assert.Equal("Show_PlStop", admin.OddsClass("09"));
        Assert.Equal("36", admin.Odds("09"));
        admin.SaveOdds(Page + "LA&pct=0", "01@09$B;#");
        admin.Get(Page + "LG&pct=0");
        Assert.Equal("show_Pl", admin.OddsClass("09"));
    }

    [Fact]
    public void OddsThatAreNotANumberChangeNothing()
    {
        var admin = site.SignIn("admin", "admin123");
        // A non-numeric value raises an error alert and leaves item 10 at 40.
        admin.SaveOdds(Page + "LA&pct=0", "01@10$x;#");
        Assert.Contains(admin.Alerts(), a => a.StartsWith("错误信息！"));
        admin.Get(Page + "LA&pct=0");
        Assert.Equal("40", admin.Odds("10"));
    }

    [Fact]
    public void SavingClass01RepeatsOnClass41WithTheCompanyShift()
    {
        var admin = site.SignIn("admin", "admin123");
        // The company shift is set here and reset in finally so that other tests see 0.
        site.Sql("UPDATE company SET tmAtoBValue = 0.5");
        try
        {
            admin.SaveOdds(Page + "LB&pct=0", "01@11$41;#");
            // 41 on tier B: 41 - offset B of 01 (-1) + offset B of 41 (-0.5) + 0.5
            Assert.Equal("42.0", site.Sql("SELECT TmTypePl_b FROM tmtype WHERE tmClassId = '41' AND TmTypeCaption = '11'"));
            Assert.Equal("41.5", site.Sql("SELECT TmTypePl FROM tmtype WHERE tmClassId = '41' AND TmTypeCaption = '11'"));
        }
        finally
        {
            site.Sql("UPDATE company SET tmAtoBValue = 0");
        }
        admin.SaveOdds(Page + "LA&pct=0", "01@12$45;#");
        Assert.Equal("41.5", site.Sql("SELECT TmTypePl FROM tmtype WHERE tmClassId = '41' AND TmTypeCaption = '12'"));
    }

    [Fact]
    public void LowerManagerSeesOddsReadOnlyAndOnlyWhileTheDrawIsInPlay()
    {
        var agent = site.SignIn("agent", "agent123");
        agent.Get(Page + "LA&pct=0");
        // An agent gets plain show_Pl cells instead of inputs, and no TableA or TSetupPl controls.
        Assert.Null(agent.Odds("01"));
        Assert.Contains("<td id=\"TS01\" data-class=\"01\"> <table border=0 cellspacing=0 cellpadding=0 >  <tr> <td class=\"show_Pl\">40</td>", agent.Html);
        Assert.DoesNotContain("id=\"TableA\"", agent.Html);
        Assert.DoesNotContain("id=\"TSetupPl\"", agent.Html);
        Assert.Equal("1/100", agent.Stakes("07"));
        Assert.DoesNotContain("<a id=\"HL07\" href", agent.Html);

        // An agent's save is ignored, and item 13 stays 40.0 in the database.
        agent.SaveOdds(Page + "LA&pct=0", "01@13$45;#");
        Assert.Equal("40.0", site.Sql("SELECT TmTypePl FROM tmtype WHERE tmClassId = '01' AND TmTypeCaption = '13'"));

        // While the draw is stopped the agent sees no odds table, but a newly signed-in admin
        // still does.
        site.WhileDrawStopped(() =>
        {
            agent.Get(Page + "LA&pct=0");
            Assert.DoesNotContain("id=\"glist_table\"", agent.Html);
            var admin = site.SignIn("admin", "admin123");
            Assert.Contains("id=\"glist_table\"", admin.Html);
        });
    }
}
