/*
 * Runs the two-player race: tracks each runner's lives, score and distance, and each frame decides
 * whether to freeze time and show a win panel. Death flags are set from outside; QuitToMenu undoes
 * the freeze before returning to scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager2P : MonoBehaviour
{

  public int life {get; set;}

  public int P2Life { get; set; }

  public int score {get; set;}

  public int scoreP2 { get; set; }

  public GameObject p1Win;

  public GameObject p2Win;

  public float distanceTravelled = 0f;

  public float distanceTravelledP2 = 0f;

  private Vector3 lastPosition;

  private Vector3 lastPositionP2;

  [SerializeField] private GameObject player;

  [SerializeField] private GameObject player2;

  public AudioSource inGameMusic;

  public AudioClip UIMusic;

  public bool playerIsDead;

  public bool player2IsDead;

  // Start is called before the first frame update
  void Start()
  {
      p1Win.SetActive(false);
      p2Win.SetActive(false);

      playerIsDead = false;
      player2IsDead = false;

      distanceTravelled = 0;
      distanceTravelledP2 = 0;
      
      life = 3;
      P2Life = 3;

      score = 0;
      scoreP2 = 0;

      lastPosition = player.transform.position;
      lastPositionP2 = player2.transform.position;
      inGameMusic = GetComponent<AudioSource>();
  }

  // Update is called once per frame
  void Update()
  {
      distanceTravelled += Vector3.Distance(player.transform.position, lastPosition);
      distanceTravelledP2 += Vector3.Distance(player2.transform.position, lastPositionP2);
      lastPosition = player.transform.position;
      lastPositionP2 = player2.transform.position;

    // With both dead the higher score wins; equal scores show neither panel.
    if(playerIsDead && player2IsDead){
      if(score > scoreP2){
        Time.timeScale = 0f;
        p1Win.SetActive(true);
      }
      else if(score < scoreP2){
        Time.timeScale = 0f;
        p2Win.SetActive(true);
      }
    }

    else{
      // Otherwise a runner wins by leading by more than 200 units or outliving the other: at 450
      // against 240, 450 > 440 so player one wins.
      if(distanceTravelled > distanceTravelledP2 + 200 || player2IsDead == true){
        Time.timeScale = 0f;
        p1Win.SetActive(true);
      }

      if(distanceTravelledP2 > distanceTravelled + 200 || playerIsDead == true){
        Time.timeScale = 0f;
        p2Win.SetActive(true);
      }
    }
  }

  public void QuitToMenu(){
    // Time.timeScale is global and survives scene loads, so it is reset before leaving.
    Time.timeScale = 1f;
    distanceTravelled = 0;
    distanceTravelledP2 = 0;
    playerIsDead = false;
    player2IsDead = false;
    SceneManager.LoadScene(0);
  }
}
