/*
 * Saves a record and loads it back from a fresh folder. The class does not derive from Play, so it
 * sets its own data path.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    [Fact]
    public void ARecordLoadsBackAsSavedAndNoneIsNull()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // Before anything is saved, loading gives null.
        Assert.Null(DataSaver.loadData<PlayerInfo>("saveData"));

        var saved = new PlayerInfo { coinsCollected = 300, previousScore = 200, endDistance = 41, highScore = 500, blueSkinPurchased = true, playerMaterial = "playerBlue" };
        DataSaver.saveData(saved, "saveData");
        PlayerInfo loaded = DataSaver.loadData<PlayerInfo>("saveData");

        // redSkinPurchased was never set and comes back as false.
        Assert.Equal((300, 200, 41, 500, true, false, "playerBlue"),
            (loaded.coinsCollected, loaded.previousScore, loaded.endDistance, loaded.highScore, loaded.blueSkinPurchased, loaded.redSkinPurchased, loaded.playerMaterial));
    }
}
