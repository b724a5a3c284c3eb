using UnityEngine;

public class FastCoin : MonoBehaviour
{
    public AudioClip fastSound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 5, 0);
    }
    /// <summary>
    /// This pickup only plays a sound and removes itself, for either runner.
    /// </summary>
    private void OnTriggerEnter(Collider other) {

        if(other.gameObject.tag == "Player" || other.gameObject.tag == "Player2"){
            AudioSource.PlayClipAtPoint(fastSound, this.gameObject.transform.position);
            Destroy(gameObject);
        }
        
    }
}
