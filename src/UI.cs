using UnityEngine;

public class UI : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector; only the one-player GameManager is supported.
    /// </summary>
    public GameManager gameManager;

    //Simple UI that prints the score (earned coins) and the distance travelled
    public UnityEngine.UI.Text text;

    private void Start()
    {
        text.text =
            "Coins: " + gameManager.score +
            "\nDistance:" + gameManager.distanceTravelled;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Distance is cast to int so it shows whole metres.
        text.text =
            "Coins: " + gameManager.score +
            "\nDistance:" + (int)gameManager.distanceTravelled + "m";
    }
}
