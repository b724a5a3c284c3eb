/*
 * Spinning pickup for which either runner's tag adds 100 to the single GameManager score, then
 * plays a sound and removes itself.
 */
using UnityEngine;

public class Coin2P : MonoBehaviour
{
    public AudioClip coinCollect;
    private GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 1, 0);
    }

    private void OnTriggerEnter(Collider other) {
        if(other.tag == "Player"){
            AudioSource.PlayClipAtPoint(coinCollect, this.gameObject.transform.position);
            gameManager.score += 100;
            Destroy(this.gameObject);
        }

        // A Player2 hit also goes to score, since this manager keeps only one score.
        if(other.tag == "Player2"){
            AudioSource.PlayClipAtPoint(coinCollect, this.gameObject.transform.position);
            gameManager.score += 100;
            Destroy(this.gameObject);
        }
    }

}
