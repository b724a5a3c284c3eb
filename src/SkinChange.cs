using UnityEngine;

/// <summary>
/// Shows the saved skin on the player model and swaps textures while a shop button is hovered.
/// </summary>
public class SkinChange : MonoBehaviour
{
    private PlayerInfo saveData;
    
    //Default material
    public Material playerMaterial;
    /// <summary>
    /// Holds a copy of the material taken after the saved skin is applied; leaving a hover puts its
    /// texture back.
    /// </summary>
    private Material hoverExitReset;

    //Skins to change to are stored as seperate materials
    public Material playerDefault;
    public Material playerRed;
    public Material playerBlue;
    public Material playerGreen;
    public Material playerGold;

    private void Start()
    {
        // Loaded once; later purchases in the shop are not seen here until the scene reloads.
        saveData = DataSaver.loadData<PlayerInfo>("saveData");
        loadPlayerSkin();
        hoverExitReset = new Material(playerMaterial);
    }

    //Applies the saved skin by modifying the original material
    //To instead use the desired material's texture
    public void loadPlayerSkin()
    {
        // If there is no save data, keep the current material.
        if(saveData == null)
        {
            print("No Save Data Found - Skin Changer");
        }
        // If a skin is stored in the save data
        else if (saveData.playerMaterial != "")
        {
            switch (saveData.playerMaterial)
            {
                // Each texture gets save to the new material.
                case "playerRed":
                    // Only the main texture is copied, so the shared material asset itself is
                    // changed and other users of it change too.
                    playerMaterial.SetTexture("_MainTex", playerRed.GetTexture("_MainTex"));
                    break;
                case "playerBlue":
                    playerMaterial.SetTexture("_MainTex", playerBlue.GetTexture("_MainTex"));
                    break;
                case "playerGreen":
                    playerMaterial.SetTexture("_MainTex", playerGreen.GetTexture("_MainTex"));
                    break;
                case "playerGold":
                    playerMaterial.SetTexture("_MainTex", playerGold.GetTexture("_MainTex"));
                    break;
                case "playerDefault":
                    playerMaterial.SetTexture("_MainTex", playerDefault.GetTexture("_MainTex"));
                    break;
                // Unknown skins fall back to the red skin.
                default:
                    // Any unrecognised saved name shows the red texture, not the default one.
                    playerMaterial.SetTexture("_MainTex", playerRed.GetTexture("_MainTex"));
                    break;


            }

        }
    }

    //The following functions gets the texture from the desired material and,
    //sets the player's material texture to this texture temporarily

    public void hoveringRed()
    {
        playerMaterial.SetTexture("_MainTex", playerRed.GetTexture("_MainTex"));
    }

    public void hoveringBlue()
    {
        playerMaterial.SetTexture("_MainTex", playerBlue.GetTexture("_MainTex"));
    }

    public void hoveringGreen()
    {
        playerMaterial.SetTexture("_MainTex", playerGreen.GetTexture("_MainTex"));
    }

    public void hoveringGold()
    {
        playerMaterial.SetTexture("_MainTex", playerGold.GetTexture("_MainTex"));
    }

    public void hoveringDefault()
    {
        playerMaterial.SetTexture("_MainTex", playerDefault.GetTexture("_MainTex"));
    }
    // The skin reset when not hovering over the selection of the skin.
    public void exitHover()
    {
        // Hover previews are undone by putting back the texture shown before, then reapplying the
        // saved skin.
        playerMaterial.SetTexture("_MainTex", hoverExitReset.GetTexture("_MainTex"));
        loadPlayerSkin();
    }

}
