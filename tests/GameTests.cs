/*
 * Tests drive a fresh Scene through Command, as the program does, then check the returned screen
 * or read fields of the money manager, shop items and counters directly. Run repeats one command
 * and keeps only the last screen. Item finds a shop entry by its GameObject name, which stays
 * fixed while its type moves through tier names. Several tests set funds or dps by hand to skip
 * ahead.
 */
using System.Collections.Generic;
using Xunit;

// Drives the example's scene through its typed commands, as the program does.
public class GameTests
{
    /// <summary>
    /// With times at 0 no command runs and null is returned.
    /// </summary>
    private static string Run(Scene scene, string command, int times)
    {
        string screen = null;
        for (int time = 0; time < times; time++)
        {
            screen = scene.Command(command);
        }
        return screen;
    }

    private static Purchase Item(Scene scene, string name)
    {
        return scene.shop.Find(purchase => purchase.gameObject.name == name);
    }

    [Fact]
    public void PostAddsThePostValueToFunds()
    {
        Scene scene = new Scene();
        Assert.StartsWith("Funds: $1  (+0)\n", scene.Command("post"));
        Assert.StartsWith("Funds: $2  (+0)\n", scene.Command("post"));
    }

    [Fact]
    public void FundsGrowByDpsEachSecondOfWaiting()
    {
        Scene scene = new Scene();
        scene.money.dps = 5;
        float funds = scene.money.funds;
        Assert.StartsWith("Funds: $", scene.Command("wait 2"));
        // wait 2 is 20 frames of 0.1 s at 5 per second, so the expected rise is 10. Three decimal
        // places allow for float error summed over frames.
        Assert.Equal(funds + 10, scene.money.funds, 3);
    }

    [Fact]
    public void BuyingChargesTheTruncatedPriceAndCompoundsIt()
    {
        Scene scene = new Scene();
        Purchase advertise = Item(scene, "Advertise");
        // Nine posts give $9, short of the $10 price, so the buy is refused and the amount, funds
        // and price stay as they were.
        Run(scene, "post", 9);
        scene.Command("buy Advertise");
        Assert.Equal(0, advertise.amount);
        Assert.Equal(9f, scene.money.funds);
        Assert.Equal(10f, advertise.price);

        scene.Command("post");
        // The tenth post makes $10. Buying leaves $0 and +1, and the price compounds as 10 × 1.15
        // = 11.5.
        Assert.StartsWith("Funds: $0  (+1)\n", scene.Command("buy Advertise"));
        Assert.Equal(11.5f, advertise.price, 3);
        Assert.Equal(1.16f, advertise.marginalReturn, 3);

        // With 11.5 in funds and a price of 11.5, only 11 is charged, so 0.5 is left. One frame of
        // the new dps is then added on top.
        scene.money.funds = 11.5f;
        scene.Command("buy Advertise");
        Assert.Equal(1 + 1 / 2.17, scene.money.dps, 3);
        Assert.Equal(0.5 + Scene.frameTime * scene.money.dps, scene.money.funds, 3);
    }

    [Fact]
    public void TheStoryMovesOnAtFirstPurchasesOnly()
    {
        Scene scene = new Scene();
        // The story line appears on the first purchase of each item; the second Advertise buy
        // keeps the same text on screen.
        scene.money.funds = 1000;
        Assert.Contains("\nNice. You've already got yourself some viewership. Keep it up!\n", scene.Command("buy Advertise"));
        Assert.Contains("viewership", scene.Command("buy Advertise"));
        Assert.Contains("your first employee", scene.Command("buy Hire Employee"));
        Assert.Contains("\nResearch is a necessity.", scene.Command("buy Research"));
    }

    [Fact]
    public void PortableTechnologyDoublesThePostValue()
    {
        Scene scene = new Scene();
        // One frame runs before the buy. The buy charges 500, leaving 0.5, shown as $0. A post
        // then adds the doubled post value of 2, plus 5 from one frame at +50.
        scene.money.funds = 500.5f;
        scene.Command("wait 0.1");
        string screen = scene.Command("buy Portable Technology");
        Assert.StartsWith("Funds: $0  (+50)\n", screen);
        Assert.Contains("\nYour posts have more power.\n", screen);
        float funds = scene.money.funds;
        scene.Command("post");
        Assert.Equal(funds + 2 + 5, scene.money.funds, 3);
    }

    [Theory]
    [InlineData("Advertise", "Radio Production", "Television Production", "Product Placement")]
    [InlineData("Hire Employee", "Expand Offices", "New Branch", "Purchase Competition", "Monopoly")]
    [InlineData("Research", "Elite Scientists", "Government Funding", "Secret Conduct")]
    public void EachUpgradeMovesOneTierAndDoublesItsUpgradeesBonus(string upgradee, params string[] tiers)
    {
        Scene scene = new Scene();
        // Funds are set high enough that price never blocks a purchase. The upgradee is bought
        // once before any tier.
        scene.money.funds = 100000;
        scene.Command("wait 0.1");
        scene.Command("buy " + upgradee);
        Purchase item = Item(scene, tiers[0]);
        HashSet<string> descriptions = new HashSet<string>();
        for (int tier = 0; tier < tiers.Length; tier++)
        {
            float bonus = item.upgradee.bonus;
            float dps = scene.money.dps;
            string screen = scene.Command("buy " + tiers[tier]);
            // Min holds the expected type at the last tier name once every tier is bought.
            Assert.Equal(tiers[System.Math.Min(tier + 1, tiers.Length - 1)], item.type);
            Assert.Equal(dps + bonus, scene.money.dps, 3);
            Assert.Equal(2 * bonus, item.upgradee.bonus, 3);
            // HashSet.Add returns false on a repeat, so each tier must show new description text.
            Assert.True(descriptions.Add(scene.money.descriptions.text));
            Assert.Contains(scene.money.descriptions.text, screen);
        }
    }

    [Fact]
    public void ShopItemsShowAboveTheirThresholdAndHideAtTheirCap()
    {
        Scene scene = new Scene();
        // Eighty posts reach $80, the Radio Production threshold, yet the button appears only
        // after the next post takes funds above it.
        Run(scene, "post", 80);
        Assert.DoesNotContain("Radio Production", scene.Command("wait 1"));
        Assert.StartsWith("No button", scene.Command("buy Radio Production"));
        Assert.Contains("\nRadio Production (0)\r\n $100\n", scene.Command("post"));

        scene.money.funds = 1000;
        // Radio Production's cap is 3. The third buy goes through and hides the button, so the
        // fourth finds none.
        scene.Command("buy Radio Production");
        scene.Command("buy Television Production");
        Assert.DoesNotContain("Product Placement", scene.Command("buy Product Placement"));
        Assert.StartsWith("No button", scene.Command("buy Product Placement"));
    }

    [Fact]
    public void ClicksCountAndEngineersDriveChargers()
    {
        Scene scene = new Scene();
        Assert.Contains("\nEngineers: 1\nChargers: 0\n", scene.Command("click Engineers"));
        Run(scene, "click Engineers", 49);
        // The second counter built is Chargers. With 50 engineers, 2 seconds are expected to add 2
        // chargers.
        float chargers = scene.increments[1].count;
        scene.Command("wait 2");
        Assert.Equal(chargers + 2, scene.increments[1].count, 3);
    }

    [Fact]
    public void OtherLinesPrintTheCommandsAndMissingButtonsShowNone()
    {
        Scene scene = new Scene();
        // Unknown words and an unparsable wait return the command list. Unknown buy and click
        // names report a missing button.
        Assert.Equal(Scene.commands, scene.Command("dance"));
        Assert.Equal(Scene.commands, scene.Command("wait soon"));
        Assert.StartsWith("No button", scene.Command("click Nobody"));
        Assert.StartsWith("No button", scene.Command("buy Nothing"));
    }
}
