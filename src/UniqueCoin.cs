using UnityEngine;

/// <summary>
/// Spawns one random special coin as a child of this object every 1500 distance units.
/// </summary>
public class UniqueCoin : MonoBehaviour
{
    private float previousDistance;
    private float currentDistance;
    [SerializeField]
    public GameObject[] coinsToSpawn;
    public bool coinHasSpawned;

    // Start is called before the first frame update
    private void Start()
    {
        // Previous distance is reinitalised to 0 as it causes a problem at the beginning of the game.
        previousDistance = 0.0f;

        // For some reason the game manager and game manager 2 player are different scripts, so I had to 
        // do this into order for it to work in 1 and 2 player modes.

        // Gets gets game manager script.
        if (GameObject.Find("GameManager").GetComponent<GameManager>() != null)
        {
            // Associates current distance with the distance travelled.
            currentDistance = GameObject.Find("GameManager").GetComponent<GameManager>().distanceTravelled;
        } else
        {
            // For 2 player.
            currentDistance = GameObject.Find("GameManager").GetComponent<GameManager2P>().distanceTravelled;
        }

    }

    // Update is called once per frame
    void Update()
    {

        // Gets gets game manager script.
        if (GameObject.Find("GameManager").GetComponent<GameManager>() != null)
        {
            // Associates current distance with the distance travelled.
            currentDistance = GameObject.Find("GameManager").GetComponent<GameManager>().distanceTravelled;
        }
        else
        {
            // For 2 player.
            currentDistance = GameObject.Find("GameManager").GetComponent<GameManager2P>().distanceTravelled;
        }
        // Opens the spawn coin function.
        SpawnCoin();

    }

    private void SpawnCoin()
    {
        // Will spawn a coin every 1500 distance travelled and there is no other coin in the game.
        if (currentDistance >= previousDistance + 1500.0f && gameObject.transform.childCount < 1 && coinHasSpawned == false)
        {
                

                // Previous distance is updated after spawning the coin.
                previousDistance = currentDistance;
                // Spawns a random coin.
                Instantiate(coinsToSpawn[Random.Range(0, coinsToSpawn.Length)], transform.position, Quaternion.identity, transform);

                // Limits amount of coin to 1.
                coinHasSpawned = true;

        }

        // Lets a coin spawn again once another 1500 distance has been travelled.
        if (currentDistance >= previousDistance + 1500.0f)
        {
            coinHasSpawned = false;
        }
    }
}
