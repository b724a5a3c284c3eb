using UnityEngine;
using UnityEngine.UI;

public class MenuData : MonoBehaviour
{

    private PlayerInfo saveData;

    private Text scoreText;

    public Button store;

    // Start is called before the first frame update
    void Start()
    {
       saveData = DataSaver.loadData<PlayerInfo>("saveData");

       scoreText = GetComponent<Text>();

       if(saveData != null){ //checks if file exists and shows information from the files on the menu screen
           // The high score and coin total are lifetime values kept across runs.
           scoreText.text = "Highscore: " + saveData.highScore + "\nCoins: " + saveData.coinsCollected;
       }
       else{ //if no save file exists, will ensure that there is no text and no store
           // The store button stays hidden until a first run has saved data.
           store.gameObject.SetActive(false);
           scoreText.text = "";
           print("No Save Data Found - Menu"); //will appear under MainMenu Debugging when there is no save file
       }
    }
}
