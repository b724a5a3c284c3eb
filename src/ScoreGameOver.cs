using UnityEngine;
using UnityEngine.UI;

public class ScoreGameOver : MonoBehaviour
{
    
    private PlayerInfo saveData;

    private Text scoreText;
    
    // Start is called before the first frame update
    void Start()
    {
        saveData = DataSaver.loadData<PlayerInfo>("saveData");

        scoreText = GetComponent<Text>();

        // Shows the last run's score and distance as they were saved when the player died.
        scoreText.text = "Score: " + saveData.previousScore + "\nDistance: " + saveData.endDistance + "m"; //shows data last saved at the end of the game
    }

}
