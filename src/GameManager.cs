/*
 * Tracks lives, score and distance for the one-player run, and on death writes the results to the
 * save file once and loads scene 2. Start reads the existing save; Update sums distance each frame
 * and waits for playerIsDead, which another component sets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public int life { get; set; }

    public int score { get; set; }

    public float distanceTravelled = 0f;

    private Vector3 lastPosition;

    [SerializeField] private GameObject player;

    public AudioSource inGameMusic;

    public bool playerIsDead;

    private PlayerInfo saveData;

    private bool dataWasSaved;
    
    // Start is called before the first frame update
    void Start()
    {
        playerIsDead = false;
        dataWasSaved = false;

        distanceTravelled = 0;
      
        life = 3;
        score = 0;

        lastPosition = player.transform.position;
        inGameMusic = GetComponent<AudioSource>();

        saveData = DataSaver.loadData<PlayerInfo>("saveData"); //load game file and store data on it into a variable
    }

    // Update is called once per frame
    void Update()
    {
        // Distance is the sum of per-frame moves, so a step from z 0 to z 0.2 adds 0.2 whatever
        // the direction.
        distanceTravelled += Vector3.Distance(player.transform.position, lastPosition);
        lastPosition = player.transform.position;

        if(playerIsDead){
            // dataWasSaved keeps the save from repeating on the frames before the scene switch
            // takes effect.
            if(saveData == null && dataWasSaved == false){ //if save file doesnt exist
                PlayerInfo newSaveData = new PlayerInfo();
                newSaveData.coinsCollected = score; //set save data
                newSaveData.endDistance = (int)distanceTravelled;
                newSaveData.previousScore = score;
                newSaveData.updateHighScore();
                DataSaver.saveData(newSaveData, "saveData"); //save game file
                dataWasSaved = true;
                print("NEW: Your Game Data Was Saved!");
                SceneManager.LoadScene(2);
            }
            else if(saveData != null && dataWasSaved == false){ // if save file exists
                // An existing save accumulates coins across runs, while endDistance and
                // previousScore hold only this run; updateHighScore must follow previousScore so
                // it compares this run's score.
                saveData.coinsCollected += score;
                saveData.endDistance = (int)distanceTravelled;
                saveData.previousScore = score;
                saveData.updateHighScore();
                DataSaver.saveData(saveData, "saveData");
                dataWasSaved = true;
                print("UPDATE: Your Game Data Was Saved!");
                SceneManager.LoadScene(2);
            }
        }
    }
}
