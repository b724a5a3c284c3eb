using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InteractionController2P : MonoBehaviour //applies to both players, there is an if else to signify whichever player is the one colliding
{
    private GameManager2P gameManager2P;
    private PlayerController playerController;
    private PlayerControllerP2 playerControllerP2;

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
       
        // Only the controller that matches this object's tag is fetched. The other field stays
        // null, so every branch below must pair a tag with its own coroutine.
        if(this.gameObject.tag == "Player"){
          playerController = GetComponent<PlayerController>();
        }
        else if(this.gameObject.tag == "Player2"){
          playerControllerP2 = GetComponent<PlayerControllerP2>();
        }
       
        gameManager2P = GameObject.Find("GameManager").GetComponent<GameManager2P>();
        // Speed restored after pickups. It matches the controllers' starting speed of 10.
        originalSpeed = 10.0f;
    }

    //-------------------------------COLLISION TAGS--------------------------------

    private void OnTriggerEnter(Collider other) {
        
        if(other.tag == "Obstacle" && this.gameObject.tag == "Player")
        {
            // Each tag lowers its own life counter and fires its own damage trigger, so both
            // runners can share this script.
            gameManager2P.life--;

            AudioSource.PlayClipAtPoint(grunt, this.gameObject.transform.position);
            PlayerDeath();
            Destroy(other.gameObject);
            animator.SetTrigger("isDamaged");
        }
        else if(other.tag == "Obstacle" && this.gameObject.tag == "Player2")
        {
            // Player 2 uses P2Life and the P2 animator triggers.
            gameManager2P.P2Life--;

            AudioSource.PlayClipAtPoint(grunt, this.gameObject.transform.position);
            PlayerDeath();
            Destroy(other.gameObject);
            animator.SetTrigger("isDamagedP2");
        }

        if(other.tag == "GreenCoin" && this.gameObject.tag == "Player")
        {
            StartCoroutine("SpeedUp");
        }
        if(other.tag == "GreenCoin" && this.gameObject.tag == "Player2")
        {
            StartCoroutine("SpeedUp2");
        }

        if(other.tag == "RedCoin" && this.gameObject.tag == "Player")
        {
            StartCoroutine("SlowDown");
        }
        if(other.tag == "RedCoin" && this.gameObject.tag == "Player2")
        {
            StartCoroutine("SlowDown2");
        }
    }
    //------------------------------------TRIGGERS AND AUDIO---------------------------------------

    //PLAYER DEATH
    private void PlayerDeath()
    {
       // Death is checked only against the life of the runner this script is attached to.
       if(gameManager2P.life <= 0 && this.gameObject.tag == "Player"){
            audiosource.Stop();
            // The music is shared, so either runner's death stops it for both.
            gameManager2P.inGameMusic.Stop();
            // Removing the controller stops this runner's input and forward movement.
            Destroy(playerController);
            animator.SetTrigger("HasDied");
            AudioSource.PlayClipAtPoint(siren, this.gameObject.transform.position);
            StartCoroutine("SetPlayerIsDead");
        }
        else if(gameManager2P.P2Life <= 0 && this.gameObject.tag == "Player2"){
          audiosource.Stop();
          gameManager2P.inGameMusic.Stop();
          // Removing the controller stops player 2's input and forward movement.
          Destroy(playerControllerP2);
          animator.SetTrigger("HasDiedP2");
          AudioSource.PlayClipAtPoint(siren, this.gameObject.transform.position);
          StartCoroutine("SetPlayer2IsDead");
        }
    }



    //SLOW PLAYER COIN BUFF
    private IEnumerator SlowDown(){ //Player 1
        float timePassed = 0f;

        while(timePassed < 10f){
            timePassed += Time.deltaTime;
            playerController.playerSpeed = 5; //under default speed, slow down

            yield return null;
        }

        playerController.playerSpeed = originalSpeed; //default speed
    }

    /// <summary>
    /// Same as SlowDown, but it drives player 2's controller.
    /// </summary>
    private IEnumerator SlowDown2(){ //Player 2
        float timePassed = 0f;

        while(timePassed < 10f){
            timePassed += Time.deltaTime;
            playerControllerP2.playerSpeed = 5; //under default speed, slow down

            yield return null;
        }

        playerControllerP2.playerSpeed = originalSpeed; //default speed
    }



    //INCREASE PLAYER SPEED COIN BUFF
    private IEnumerator SpeedUp(){// Player 1
        float timePassed = 0f;

        while(timePassed < 10f){
            playerController.playerSpeed = 15; //faster than default speed, speedup
            timePassed += Time.deltaTime;

            yield return null;
        }

        playerController.playerSpeed = originalSpeed; //default speed
    }

    /// <summary>
    /// Same as SpeedUp, but it drives player 2's controller.
    /// </summary>
    private IEnumerator SpeedUp2(){//Player 2
        float timePassed = 0f;

        while(timePassed < 10f){
            playerControllerP2.playerSpeed = 15; //faster than default speed, speedup
            timePassed += Time.deltaTime;

            yield return null;
        }

        playerControllerP2.playerSpeed = originalSpeed; //default speed
    }

    //ALLOWS YOU TO WALK AFTER PLAYER DIES
    private IEnumerator SetPlayerIsDead(){
        float timePassed = 0f;
        // Slows the surviving runner to a walk during the 3-second wait. FindWithTag needs an
        // active object tagged Player2. A runner that died first has no controller left to slow.
        PlayerControllerP2 otherController = GameObject.FindWithTag("Player2").GetComponent<PlayerControllerP2>();
        if(otherController != null){
          otherController.playerSpeed = 0.5f;
        }
        while(timePassed < 3f){
            timePassed += Time.deltaTime;
            yield return null;
        }

        // Setting this flag lets GameManager2P end the duel on its next Update.
        gameManager2P.playerIsDead = true;
    }

    private IEnumerator SetPlayer2IsDead(){
        float timePassed = 0f;
        // Slows the surviving runner to a walk during the 3-second wait. FindWithTag needs an
        // active object tagged Player. A runner that died first has no controller left to slow.
        PlayerController otherController = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
        if(otherController != null){
          otherController.playerSpeed = 0.5f;
        }
        while(timePassed < 3f){
            timePassed += Time.deltaTime;
            yield return null;
        }

        // Setting this flag lets GameManager2P end the duel on its next Update.
        gameManager2P.player2IsDead = true;
    }

}
