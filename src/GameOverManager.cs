using UnityEngine;

public class GameOverManager : MonoBehaviour
{
    public PlayerHealth playerHealth;       // Reference to the player's heatlh.

    Animator anim;                          // Reference to the animator component.
    float restartTimer;                     // Timer to count up to restarting the level
	public float restartDelay = 5f;         // Time to wait before restarting the level


        void Awake ()
    {
        // Set up the reference.
        anim = GetComponent <Animator> ();
    }


    /// <summary>
    /// Once health reaches zero the trigger is set every frame and the timer only grows, so the
    /// scene reloads restartDelay seconds after death.
    /// </summary>
    void Update ()
    {
        // If the player has run out of health...
        if(playerHealth.currentHealth <= 0)
        {
		// ... tell the animator the game is over.
            anim.SetTrigger ("GameOver");

            
            // .. increment a timer to count up to swithcing scene.
            restartTimer += Time.deltaTime;	      
            
            // .. if it reaches the restart delay...
            if(restartTimer >= restartDelay)
            {
                //.. then reload the currently loaded level.
                Application.LoadLevel(Application.loadedLevel);
				
            }
			
			
        }
    }
	  
}
