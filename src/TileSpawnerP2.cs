using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps numberOfTiles tiles in play and recycles the oldest one as the tracked player moves
/// forward. Seasons follow player 1's distance.
/// </summary>
public class TileSpawnerP2 : MonoBehaviour
{
  public GameObject[] tilePrefabs;

  public GameObject[] summerPrefabs;
  public GameObject[] springPrefabs;
  public GameObject[] winterPrefabs;

  public Material[] skyboxes;

  //time and season storage
  private float previousDistance;
  private float currentDistance;
  /// <summary>
  /// 0 means no season has been set yet. 1 to 3 match summer, spring and winter.
  /// </summary>
  private int season;
  private int summer = 1;
  private int spring = 2;
  private int winter = 3;

  //scene storage
  private GameManager2P gameManager2P;

  public float zSpawn = 0;
  public float tileLength = 103.2f;
  public int numberOfTiles = 3;
  private List<GameObject> activeTiles = new List<GameObject>();

  public Transform playerTransform;

  // Start is called before the first frame update
  void Start()
  {
      gameManager2P = GameObject.Find("GameManager").GetComponent<GameManager2P>();

      for (int x = 0; x < numberOfTiles; x++)
      {
          if(x == 0)
          {
              // The first tile is always index 0, so every run starts on the same tile.
              SpawnTile(0);
          }
          else
          {
              SpawnTile(Random.Range(0, tilePrefabs.Length));
          }
      }
  }

  // Update is called once per frame
  void Update()
  {
      currentDistance = gameManager2P.distanceTravelled;

      SwitchSeasons();

      // After Start, zSpawn is 3 × 103.2 = 309.6 and the threshold is 0, so the first swap comes
      // past z 100. The next comes past z 203.2.
      if(playerTransform.position.z - 100.0f > (zSpawn - (tileLength * numberOfTiles)))
      {
          SpawnTile(Random.Range(0, tilePrefabs.Length));
          DeleteTile();
      }
  }

    //method to spawn in tiles
  public void SpawnTile(int tileIndex)
  {
      // Placed along transform.forward, so the spawner's rotation sets the track direction.
      GameObject nextTile = Instantiate(tilePrefabs[tileIndex], transform.forward * zSpawn, transform.rotation);
      activeTiles.Add(nextTile);
      zSpawn += tileLength;
  }

    //method to delete tiles when theyve passed by
  private void DeleteTile()
  {
      Destroy(activeTiles[0]);
      // activeTiles is in spawn order, so index 0 is always the oldest tile.
      activeTiles.RemoveAt(0);
  }

    private void SwitchSeasons()
    {
      //Starter Season, Summer
      if(season == 0 && currentDistance < 1500) //1500 is when the season changes, after travelling past, skybox and ground tiles change
      {
        // This runs on the first Update. The tiles spawned in Start still come from whatever
        // tilePrefabs held before this swap.
        previousDistance = currentDistance;
        season = summer;
        tilePrefabs = summerPrefabs;
      }

      //Spring Season
      else if(season == summer && currentDistance >= (previousDistance + 1500))
      {
        previousDistance = currentDistance;
        season = spring;
        tilePrefabs = springPrefabs;
        // skyboxes is indexed as summer 0, spring 1 and winter 2.
        RenderSettings.skybox = skyboxes[1];
      }

      //Winter Season
      else if(season == spring && currentDistance >= (previousDistance + 1500))
      {
        previousDistance = currentDistance;
        season = winter;
        tilePrefabs = winterPrefabs;
        RenderSettings.skybox = skyboxes[2];
      }

      //Summer Season
      else if(season == winter && currentDistance >= (previousDistance + 1500))
      {
        previousDistance = currentDistance;
        season = summer;
        tilePrefabs = summerPrefabs;
        RenderSettings.skybox = skyboxes[0];
      }
    }
}
