using UnityEngine;
using UnityEngine.UI;

public class UI2P2 : MonoBehaviour
{
    public GameManager2P gameManager;

    public Text text;
    // Start is called before the first frame update
    void Start()
    {
        text.text = "Coins: " + gameManager.scoreP2 + "\nDistance:" + gameManager.distanceTravelledP2;
    }

    // Update is called once per frame
    void Update()
    {
        // Distance is cut to whole metres. The first text in Start shows the raw float.
        text.text = "Coins: " + gameManager.scoreP2 + "\nDistance:" + (int)gameManager.distanceTravelledP2 + "m";
    }
}
