/*
 * Loads a scene by build index, or quits the application, when UI buttons call it.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class ButtonHandler : MonoBehaviour
{
    public void ChangeScene(int sceneIndex){
        SceneManager.LoadScene(sceneIndex);
    }

    public void ExitGame(){
        Application.Quit();
    }
}
