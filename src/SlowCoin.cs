using UnityEngine;

/// <summary>
/// Collectable spinning coin that removes itself when either player touches it.
/// </summary>
public class SlowCoin : MonoBehaviour
{
    public AudioClip slowCoinClip;



    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Just to make it look good.
        transform.Rotate(0.0f, 5f, 0.0f, Space.Self);
    }

    // If player collides with the slowdown coin...
    private void OnTriggerEnter(Collider other)
    {
        // Both tags are checked so the coin works in one and two player modes.
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Player2")
        {
            // Play a silly sound.
            AudioSource.PlayClipAtPoint(slowCoinClip, this.gameObject.transform.position);
            // Delete the coin.
            Destroy(this.gameObject);
        }
    }

}
