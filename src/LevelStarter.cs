/*
 * Watches the static SuperSaiyan.powerup flag and, when it turns true, plays an on-screen
 * countdown from 10 to 0 at one number per second. For the length of the countdown it swaps the
 * fadeOut object for fadeIn, and it swaps them back at the end. The splc field marks a countdown
 * in progress, so Update starts only one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelStarter : MonoBehaviour
{
    public int splc = 0;
    public GameObject fadeOut;
    public GameObject countDown10;
    public GameObject countDown9;
    public GameObject countDown8;
    public GameObject countDown7;
    public GameObject countDown6;
    public GameObject countDown5;
    public GameObject countDown4;
    public GameObject countDown3;
    public GameObject countDown2;
    public GameObject countDown1;
    public GameObject countDown0;
    public GameObject fadeIn;

    // Update is called once per frame
    void Update() {
        // The sequence has eleven one-second waits, so splc goes back to 0 after 11 seconds. By
        // then the 10-second powerup has already set the flag to false, so one powerup triggers
        // one countdown.
        if (SuperSaiyan.powerup == true && splc == 0)
        {
            splc = 1;
            StartCoroutine(CountSequence());
        }
    }
    private IEnumerator CountSequence() {
        // Each step hides the previous number before showing the next, so only one countdown
        // object is visible at a time.
        fadeOut.SetActive(false);
        countDown10.SetActive(true);
        fadeIn.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown10.SetActive(false);
        countDown9.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown9.SetActive(false);
        countDown8.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown8.SetActive(false);
        countDown7.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown7.SetActive(false);
        countDown6.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown6.SetActive(false);
        countDown5.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown5.SetActive(false);
        countDown4.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown4.SetActive(false);
        countDown3.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown3.SetActive(false);
        countDown2.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown2.SetActive(false);
        countDown1.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown1.SetActive(false);
        countDown0.SetActive(true);
        yield return new WaitForSeconds(1f);
        countDown0.SetActive(false);
        fadeIn.SetActive(false);
        fadeOut.SetActive(true);
        // The countdown can now restart the next time powerup is true.
        splc = 0;
    }
}
