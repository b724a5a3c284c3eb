/*
 * Covers the shop in scene 3 and the pause panel. Purchases are checked against the save file,
 * previews against the model's texture, and pausing against the time scale and the runner's
 * position.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    /// <summary>
    /// Reads the name of the material's main texture, which names the skin being shown.
    /// </summary>
    static string Worn(string name) => Find(name).GetComponent<Renderer>().material.GetTexture("_MainTex").name;

    /// <summary>
    /// Loads the file again on each access, so the assertions see what was last saved.
    /// </summary>
    static PlayerInfo Record => DataSaver.loadData<PlayerInfo>("saveData");

    [Fact]
    public void ABuyShortOfCoinsSavesNothingAndOneWithEnoughOwnsAndSelectsTheSkin()
    {
        DataSaver.saveData(new PlayerInfo { coinsCollected = 160000 }, "saveData");
        Load(3);
        Assert.Equal(("Coins: 160000", "150000", "999999"), (TextOf("CoinsText"), TextOf("GreenPrice"), TextOf("GoldPrice")));

        // Gold costs 999999, more than the 160000 coins held, so nothing is saved and the shop
        // stays open.
        Click("BuyGold");
        Run(60);
        Assert.Equal(("Shop", 160000, false), (Scene, Record.coinsCollected, Record.goldSkinPurchased));

        Click("BuyGreen");
        // Buying green leaves 10000 coins, and the menu opens 30 to 40 frames after the click.
        Run(30);
        Assert.Equal("Shop", Scene);
        Run(10);
        Assert.Equal(("MainMenu", 10000, true, "playerGreen"), (Scene, Record.coinsCollected, Record.greenSkinPurchased, Record.playerMaterial));
        Load(3);
        Assert.Equal("Owned", TextOf("GreenPrice"));
    }

    [Fact]
    public void HoveringShowsASkinLeavingRestoresTheSavedOneAndTheRunnerWearsIt()
    {
        DataSaver.saveData(new PlayerInfo { redSkinPurchased = true, playerMaterial = "playerRed" }, "saveData");
        Load(3);
        Assert.Equal("redTexture", Worn("ShopModel"));
        Button gold = Find("BuyGold").GetComponent<Button>();
        // Hovering previews the gold skin, and leaving goes back to the saved red one.
        gold.onPointerEnter();
        Assert.Equal("goldTexture", Worn("ShopModel"));
        gold.onPointerExit();
        Assert.Equal("redTexture", Worn("ShopModel"));

        Load(1);
        // The runner in scene 1 wears the saved skin.
        Assert.Equal("redTexture", Worn("Player"));
    }

    [Fact]
    public void EscapePausesAndAfterRestartTheFirstEscapePausesAgain()
    {
        Load(1);
        Engine.Press(KeyCode.Escape);
        Run(1);
        float z = Find("Player").transform.position.z;
        // While paused the time scale is 0 and the runner does not move for 10 frames.
        Run(10);
        Assert.Equal((true, 0f, z), (Find("PausePanel") != null, Time.timeScale, Find("Player").transform.position.z));

        Click("Restart");
        Run(1);
        Assert.Equal(("Game", 1f), (Scene, Time.timeScale));
        Engine.Press(KeyCode.Escape);
        Run(1);
        Assert.NotNull(Find("PausePanel"));
        // Resume takes effect at once, with no frame run.
        Click("Resume");
        Assert.Equal((null, 1f), (Find("PausePanel"), Time.timeScale));
    }
}
