/*
 * Serializable save record of coins, last run, best score and purchased skins, read and written
 * through DataSaver.
 */
using UnityEngine;

[System.Serializable]
public class PlayerInfo
{
    public int previousScore;
    public int coinsCollected;
    public int endDistance;
    public int highScore;

    public bool redSkinPurchased;
    public bool blueSkinPurchased;
    public bool greenSkinPurchased;
    public bool goldSkinPurchased;

    public void updateHighScore(){ //if new score is higher than highscore variable replace it
        // Keeps the maximum: a previous score of 500 over a high score of 300 makes 500.
        if(previousScore > highScore){
            highScore = previousScore;
        }
    }
    
    public string playerMaterial = "";
}
