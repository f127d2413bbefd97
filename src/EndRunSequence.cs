/*
 * Runs a timed ending: 1 second after Start it hides the live coin display and shows the end
 * screen, 3 seconds later it shows the fade-out, and 3 seconds after that it loads scene index 0.
 * Start runs when the component is first enabled, as ObstacleCollision does on a crash.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndRunSequence : MonoBehaviour
{
    public GameObject liveCoins;
    public GameObject endScreen;
    public GameObject fadeOut;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(EndSequence());
    }
    private IEnumerator EndSequence() {
        yield return new WaitForSeconds(1f);
        liveCoins.SetActive(false);
        endScreen.SetActive(true);
        yield return new WaitForSeconds(3f);
        fadeOut.SetActive(true);
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene(0);
    }
}
