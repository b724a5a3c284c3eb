using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Static, so Start clears it: a scene left while paused would otherwise start paused.
    /// </summary>
    public static bool gamePaused = false;
    public GameObject pauseMenu;

    void Start()
    {
        // At the start of the game, we want to ensure our pause menu is not visible
        pauseMenu.SetActive(false);
        gamePaused = false;
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {

        // Find only sees active objects, so Escape is ignored once a win banner shows and the
        // frozen result cannot be unpaused.
        if(GameObject.Find("P1Win") == null && GameObject.Find("P2Win") == null){
            if (Input.GetKeyDown(KeyCode.Escape) && gamePaused == false)
            {
                Pause();
            }
            else if(Input.GetKeyDown(KeyCode.Escape) && gamePaused == true)
            {
                Resume();
            }
        }
        
    }

    /// <summary>
    /// Unloads the pause menu on resume
    /// </summary>
    public void Resume()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1.0f;
        gamePaused = false;
    }

    /// <summary>
    /// Loads the pause menu on pause
    /// </summary>
    public void Pause()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0.0f;
        gamePaused = true;
    }

    public void Restart(){
        // LoadScene completes on the next frame, so setting timeScale after the call still applies
        // before the reloaded scene runs.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Time.timeScale = 1.0f;
    }

    public void Quit(){
        // Reset first because timeScale is static and survives the load.
        Time.timeScale = 1.0f;
        SceneManager.LoadScene(0);
    }
}
