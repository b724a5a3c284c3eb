/*
 * Spinning pickup that adds 100 points on contact, plays a sound and removes itself; Start picks
 * one- or two-player scoring by which manager component sits on the object named GameManager.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public AudioClip coinCollect;
    private GameManager gameManager;
    private GameManager2P gameManager2P;

    // Start is called before the first frame update
    void Start()
    {
        // Without a GameManager component, gameManager2P is fetched instead, so at most one of the
        // two fields is set.
        if(GameObject.Find("GameManager").GetComponent<GameManager>() != null){
            gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        }
        else{
            gameManager2P = GameObject.Find("GameManager").GetComponent<GameManager2P>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 1, 0);
    }

    private void OnTriggerEnter(Collider other) {
        // In one-player mode only this branch can fire; in two-player mode the tag picks score or
        // scoreP2.
        if(other.tag == "Player" && gameManager != null){
            AudioSource.PlayClipAtPoint(coinCollect, this.gameObject.transform.position);
            gameManager.score += 100;
            Destroy(this.gameObject);
        }

        if(other.tag == "Player" && gameManager2P != null){
            AudioSource.PlayClipAtPoint(coinCollect, this.gameObject.transform.position);
            gameManager2P.score += 100;
            Destroy(this.gameObject);
        }

        if(other.tag == "Player2" && gameManager2P != null){
            AudioSource.PlayClipAtPoint(coinCollect, this.gameObject.transform.position);
            gameManager2P.scoreP2 += 100;
            Destroy(this.gameObject);
        }
    }

}
