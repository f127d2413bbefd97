/*
 * When anything enters this obstacle's trigger while no powerup is active, it ends the run. It
 * stops the player's movement and the level generation, enables the camera animator and
 * EndRunSequence, and plays the falling animation.
 */
using UnityEngine;

public class ObstacleCollision : MonoBehaviour
{
    public GameObject thePlayer;
    public GameObject charModel;
    public GameObject lvlstoppr;
    public GameObject camout;
    private void OnTriggerEnter(Collider other) {
        if (SuperSaiyan.powerup == false) {
            // Turning off the collider keeps a second contact from repeating the shutdown.
            gameObject.GetComponent<BoxCollider> ().enabled = false; 
            thePlayer.GetComponent<objMovement>().enabled = false;
            camout.GetComponent<Animator>().enabled = true;
            lvlstoppr.GetComponent<LevelGenerator>().enabled = false;
            lvlstoppr.GetComponent<EndRunSequence>().enabled = true;
            charModel.GetComponent<Animator>().Play("Falling Down");
        }
    }
}
