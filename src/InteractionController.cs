/*
 * Handles the one-player runner's trigger hits: obstacles cost a life, green and red coins change
 * speed for 10 seconds. When lives reach zero it silences music, removes the PlayerController so
 * the runner stops, and after 3 seconds sets the GameManager flag that triggers saving and the
 * scene change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InteractionController : MonoBehaviour
{
    private GameManager gameManager;
    private PlayerController playerController;
    private Animator animator;

    private AudioSource audiosource;

    [SerializeField] private AudioClip grunt;
    [SerializeField] private AudioClip siren;

    [SerializeField] float originalSpeed;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        audiosource = GetComponent<AudioSource>();
       
        playerController = GetComponent<PlayerController>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        originalSpeed = 10.0f;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other) {
        
        if(other.tag == "Obstacle")
        {
            // The life is taken before PlayerDeath checks it, so starting from 3 the third
            // obstacle kills.
            gameManager.life--;

            AudioSource.PlayClipAtPoint(grunt, this.gameObject.transform.position);
            PlayerDeath();
            Destroy(other.gameObject);
            animator.SetTrigger("isDamaged");
        }

        if(other.tag == "GreenCoin")
        {
            StartCoroutine("SpeedUp");
        }

        if(other.tag == "RedCoin")
        {
            StartCoroutine("SlowDown");
        }
    }

    //PLAYER DEATH
    private void PlayerDeath()
    {
        if(gameManager.life <= 0){
            audiosource.Stop();
            gameManager.inGameMusic.Stop();
            // Destroying the controller component ends its movePlayer calls, leaving only the
            // death animation.
            Destroy(playerController);
            animator.SetTrigger("HasDied");
            AudioSource.PlayClipAtPoint(siren, this.gameObject.transform.position);
            StartCoroutine("SetPlayerIsDead");
        }
    }

    //SLOW PLAYER COIN BUFF
    private IEnumerator SlowDown(){
        float timePassed = 0f;

        // Speed is reassigned every frame for 10 scaled seconds, then set to originalSpeed, 10,
        // rather than the value held before the buff.
        while(timePassed < 10f){
            timePassed += Time.deltaTime;
            playerController.playerSpeed = 5; //under default speed, slow down

            yield return null;
        }

        playerController.playerSpeed = originalSpeed; //default speed
    }

    //INCREASE PLAYER SPEED COIN BUFF
    private IEnumerator SpeedUp(){
        float timePassed = 0f;

        while(timePassed < 10f){
            playerController.playerSpeed = 15; //faster than default speed, speedup
            timePassed += Time.deltaTime;

            yield return null;
        }

        playerController.playerSpeed = originalSpeed; //default speed
    }

    /// <summary>
    /// The wait counts Time.deltaTime, so it runs on scaled time; the flag is set only after 3
    /// seconds pass.
    /// </summary>
    private IEnumerator SetPlayerIsDead(){
        float timePassed = 0f;

        while(timePassed < 3f){
            timePassed += Time.deltaTime;
            yield return null;
        }

        gameManager.playerIsDead = true;
    }

}
