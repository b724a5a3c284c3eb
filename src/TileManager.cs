using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a fixed number of track tiles ahead of the player and changes tile set and skybox as
/// distance grows.
/// </summary>
public class TileManager : MonoBehaviour
{

    //Int corresponding to the current season.
    private int summer = 1;
    /// <summary>
    /// The season numbers are the states tested in SwitchSeasons; a value of 0 means no season has
    /// been set yet.
    /// </summary>
    private int spring = 2;
    private int winter = 3;

    // Arrays of tile prefabs for the current and each season.
    public GameObject[] tilePrefabs;
    public GameObject[] summerPrefabs;
    public GameObject[] springPrefabs;
    public GameObject[] winterPrefabs;
    /// <summary>
    /// Indexed 0 summer, 1 spring, 2 winter, so at least three skyboxes are needed.
    /// </summary>
    public Material[] skyboxes;

    //Spawning tiles
    public float zSpawn;
    /// <summary>
    /// Spawn spacing; must match the real length of the tile prefabs or gaps and overlaps appear.
    /// </summary>
    public float tileLength = 100f;
    public int numberOfTiles = 3;

    // List of currently active tiles.
    private List<GameObject> activeTiles = new List<GameObject>();

    //For season transition
    private float previousDistance;
    private float currentDistance;
    private int season;
    public Transform playerTransform;

    private GameManager gameManager;



    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Runs before the first Update, so tilePrefabs here is the array set in the inspector, not
        // the summer set.
        for (int i = 0; i < numberOfTiles; i++)
        {
            //The first tile is always the first prefab
            if (i == 0)
                SpawnTile(0);
            else
                SpawnTile(Random.Range(0, tilePrefabs.Length));
        }
    }

    // Update is called once per frame
    void Update()
    {
        currentDistance = gameManager.distanceTravelled;

        //Switching the tiles used for seasons
        SwitchSeasons();

        // Once the player has moved far enough, spawn a new tile
        // and delete the oldest one.
        if (playerTransform.position.z - 50.0f > zSpawn- (numberOfTiles * tileLength))
        {
            SpawnTile(Random.Range(0, tilePrefabs.Length));
            DeleteTile();
        } 
        
    }

    // Spawns tiles.
    public void SpawnTile(int tileIndex)
    {
        // Placed along this object's forward axis at distance zSpawn.
        GameObject nextTile = Instantiate(tilePrefabs[tileIndex], transform.forward * zSpawn, transform.rotation);
        // Add the newly generated tile to active tiles.
        activeTiles.Add(nextTile);
        zSpawn += tileLength;
    }

    // Deletes tiles.
    private void DeleteTile()
    {
        // Oldest tile is always at index 0 because tiles are appended in spawn order.
        Destroy(activeTiles[0]);
        activeTiles.RemoveAt(0);
    }

    // Switches seasons every 1500 units.
    private void SwitchSeasons()
    {
        //Start of the game
        if (season == 0 && currentDistance < 1500.0f)
        {
            //For transitions
            previousDistance = currentDistance;
            //Sets to summer
            season = summer;
            // Summer sets no skybox, so the scene's starting skybox shows until the first full
            // cycle.
            tilePrefabs = summerPrefabs;
        }

        // If it is summer, and current distance is at least 1500 after initial distance...
        // To Spring
        else if (season == summer && currentDistance >= previousDistance + 1500.0f)
        {
            // Each season lasts 1500 units from when it began: spring at 1500, winter at 3000,
            // summer again at 4500.
            previousDistance = currentDistance;
            season = spring;
            tilePrefabs = springPrefabs;
            RenderSettings.skybox = skyboxes[1];
        }

        // If it is spring, and current distance is at least 1500 after initial distance...
        // To Winter
        else if (season == spring && currentDistance >= previousDistance + 1500.0f)
        {
            previousDistance = currentDistance;
            season = winter;
            tilePrefabs = winterPrefabs;
            RenderSettings.skybox = skyboxes[2];
        }

        // If it is winter, and current distance is at least 1500 after initial distance...
        // To Summer
        else if (season == winter && currentDistance >= previousDistance + 1500.0f)
        {
            previousDistance = currentDistance;
            season = summer;
            tilePrefabs = summerPrefabs;
            RenderSettings.skybox = skyboxes[0];
        }
    }
}
