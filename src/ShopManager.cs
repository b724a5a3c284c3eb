using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shop screen: buys or selects a skin, saves the result and returns to the main menu. Each buy
/// method works on the copy of the save data loaded in Start.
/// </summary>
public class ShopManager : MonoBehaviour
{
    private PlayerInfo saveData;

    public GameObject shopModel;

    public AudioClip buySound;
    public AudioClip ownedSound;
    public AudioClip cantBuySound;

    //This is for the skin purchases
    public Text redPrice;
    public Text bluePrice;
    public Text greenPrice;
    public Text goldPrice;

    public int skinPrice = 150000;
    public int goldSkinPrice = 999999;

    [SerializeField]
    public Text coinsCollected;

    private void Start()
    {
        // May be null when nothing has been saved yet; the buy methods and Reset read saveData
        // without a null check, so they need an existing save.
        saveData = DataSaver.loadData<PlayerInfo>("saveData");
        // Print the coins collected, if any.
        if(saveData != null)
        {
            // Only the labels of owned skins are changed; unowned labels keep whatever text the
            // scene gives them, so they are not derived from skinPrice.
            coinsCollected.text = "Coins: " + saveData.coinsCollected;
            // Check which skins are already owned.
            if (saveData.redSkinPurchased == true)
            {
                redPrice.text = "Owned";
            } 
            if (saveData.blueSkinPurchased == true)
            {
                bluePrice.text = "Owned";
            }
            if (saveData.greenSkinPurchased == true)
            {
                greenPrice.text = "Owned";
            }
            if (saveData.goldSkinPurchased == true)
            {
                goldPrice.text = "Owned";
            }
        }

    }

    //This is for the skin button
    public void BuyRedSkin()
    {
        // If coin value is at least the skin price, purchase happens
        if (saveData.redSkinPurchased == false && saveData.coinsCollected >= skinPrice)
        {
            // Play the buy coins sound and lower the coin value by the skin price.
            AudioSource.PlayClipAtPoint(buySound, shopModel.transform.position);
            // The price is taken from the loaded copy before saving, so the menu sees the lower
            // balance only because saveData is written straight after.
            saveData.coinsCollected -= skinPrice;
            // Change to the new skin.
            saveData.playerMaterial = "playerRed";
            // Say the new skin is purchased.
            saveData.redSkinPurchased = true;
            // Update the save data.
            DataSaver.saveData<PlayerInfo>(saveData, "saveData");
            // Go back to main menu.
            ExitToMenu();
        }
        // If coin value is lower than the skin price, purchase doesn't happen.
        else if (saveData.redSkinPurchased == false && saveData.coinsCollected < skinPrice)
        {
            // Play the you can't buy it sound.
            AudioSource.PlayClipAtPoint(cantBuySound, shopModel.transform.position);
        }
        // If skin is already purchased, the skin is selected.
        else
        {
            // Play the I already own that sound.
            AudioSource.PlayClipAtPoint(ownedSound, shopModel.transform.position);
            // Change to the new skin.
            saveData.playerMaterial = "playerRed";
            // Update the save data.
            DataSaver.saveData<PlayerInfo>(saveData, "saveData");
            // Go back to main menu.
            ExitToMenu();
        }



    }

    /// <summary>
    /// Same three-way logic as the red skin: buy if unowned and affordable, refuse if unowned and
    /// short, otherwise just select it.
    /// </summary>
    public void BuyBlueSkin()
    {
        // If coin value is at least the skin price, purchase happens
        if (saveData.blueSkinPurchased == false && saveData.coinsCollected >= skinPrice)
        {
            // Play the buy coins sound and lower the coin value by the skin price.
            AudioSource.PlayClipAtPoint(buySound, shopModel.transform.position);
            saveData.coinsCollected -= skinPrice;
            // Change to the new skin.
            saveData.playerMaterial = "playerBlue";
            // Say the new skin is purchased.
            saveData.blueSkinPurchased = true;
            // Update the save data.
            DataSaver.saveData<PlayerInfo>(saveData, "saveData");
            // Go back to main menu.
            ExitToMenu();
        }
        // If coin value is lower than the skin price, purchase doesn't happen.
        else if (saveData.blueSkinPurchased == false && saveData.coinsCollected < skinPrice)
        {
            // Play the you can't buy it sound.
            AudioSource.PlayClipAtPoint(cantBuySound, shopModel.transform.position);
        }
        // If skin is already purchased, the skin is selected.
        else
        {
            // Play the I already own that sound.
            AudioSource.PlayClipAtPoint(ownedSound, shopModel.transform.position);
            // Change to the new skin.
            saveData.playerMaterial = "playerBlue";
            // Update the save data.
            DataSaver.saveData<PlayerInfo>(saveData, "saveData");
            // Go back to main menu.
            ExitToMenu();
        }
    }

    public void BuyGreenSkin()
    {
        // If coin value is at least the skin price, purchase happens
        if (saveData.greenSkinPurchased == false && saveData.coinsCollected >= skinPrice)
        {
            // Play the buy coins sound and lower the coin value by the skin price.
            AudioSource.PlayClipAtPoint(buySound, shopModel.transform.position);
            saveData.coinsCollected -= skinPrice;
            // Change to the new skin.
            saveData.playerMaterial = "playerGreen";
            // Say the new skin is purchased.
            saveData.greenSkinPurchased = true;
            // Update the save data.
            DataSaver.saveData<PlayerInfo>(saveData, "saveData");
            // Go back to main menu.
            ExitToMenu();
        }
        // If coin value is lower than the skin price, purchase doesn't happen.
        else if (saveData.greenSkinPurchased == false && saveData.coinsCollected < skinPrice)
        {
            // Play the you can't buy it sound.
            AudioSource.PlayClipAtPoint(cantBuySound, shopModel.transform.position);
        }
        // If skin is already purchased, the skin is selected.
        else
        {
            // Play the I already own that sound.
            AudioSource.PlayClipAtPoint(ownedSound, shopModel.transform.position);
            // Change to the new skin.
            saveData.playerMaterial = "playerGreen";
            // Update the save data.
            DataSaver.saveData<PlayerInfo>(saveData, "saveData");
            // Go back to main menu.
            ExitToMenu();
        }
    }

    /// <summary>
    /// Uses goldSkinPrice rather than skinPrice; with the defaults this needs 999999 coins instead
    /// of 150000.
    /// </summary>
    public void BuyGoldSkin()
    {
        // If coin value is at least the skin price, purchase happens
        if (saveData.goldSkinPurchased == false && saveData.coinsCollected >= goldSkinPrice)
        {
            // Play the buy coins sound and lower the coin value by the skin price.
            AudioSource.PlayClipAtPoint(buySound, shopModel.transform.position);
            saveData.coinsCollected -= goldSkinPrice;
            // Change to the new skin.
            saveData.playerMaterial = "playerGold";
            // Say the new skin is purchased.
            saveData.goldSkinPurchased = true;
            // Update the save data.
            DataSaver.saveData<PlayerInfo>(saveData, "saveData");
            // Go back to main menu.
            ExitToMenu();
        }
        // If coin value is lower than the skin price, purchase doesn't happen.
        else if (saveData.goldSkinPurchased == false && saveData.coinsCollected < goldSkinPrice)
        {
            // Play the you can't buy it sound.
            AudioSource.PlayClipAtPoint(cantBuySound, shopModel.transform.position);
        }
        // If skin is already purchased, the skin is selected.
        else
        {
            // Play the I already own that sound.
            AudioSource.PlayClipAtPoint(ownedSound, shopModel.transform.position);
            // Change to the new skin.
            saveData.playerMaterial = "playerGold";
            // Update the save data.
            DataSaver.saveData<PlayerInfo>(saveData, "saveData");
            // Go back to main menu.
            ExitToMenu();
        }
    }

    /// <summary>
    /// Selects the default skin without touching ownership flags or coins; it plays the owned sound
    /// because no purchase takes place.
    /// </summary>
    public void Reset()
    {
        // Play the I already own that sound.
        AudioSource.PlayClipAtPoint(ownedSound, shopModel.transform.position);
        // Change to default skin.
        saveData.playerMaterial = "playerDefault";
        // Update the save data.
        DataSaver.saveData<PlayerInfo>(saveData, "saveData");
        // Go back to main menu.
        ExitToMenu();
    }

    public void ExitToMenu()
    {
        // Started by name, so renaming the menu coroutine breaks this call silently.
        StartCoroutine("menu");
    }

    // Changes to main menu scene after a delay.
    IEnumerator menu()
    {
        // Stop cursor movement cos otherwise annoying when clicking buttons.
        // Also cos otherwise when going back to main menu the cursor moves faster.
        Cursor.lockState = CursorLockMode.Locked;

        // Add a delay
        float timePassed = 0.0f;

        // Waits about 0.6 seconds of scaled time, which lets the purchase sound start before the
        // scene changes; with Time.timeScale at 0 this never ends.
        while (timePassed < 0.6f)
        {
            timePassed += Time.deltaTime;
            yield return null;
        }
        // Allow cursor movement again.
        Cursor.lockState = CursorLockMode.None;
        // Change to the main menu scene.
        SceneManager.LoadScene(0);
    }

}
