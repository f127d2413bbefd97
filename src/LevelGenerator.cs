/*
 * Builds the track ahead: each spawn places a random section 50 units further along z, then waits
 * 8.333334 seconds. At the player's default speed of 6 units per second, that is about 50 units
 * per spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    public GameObject[] section;
    public int zPos = 50;
    public bool creatingSection = false;
    public int secNum;

    void Start() {
        
    }
    // Update is called once per frame
    void Update() {
        // The flag keeps only one spawn coroutine running at a time.
        if (creatingSection == false) {
            creatingSection = true;
            StartCoroutine(GenerateSection());
        }
    }
    
    IEnumerator GenerateSection() { 
            // Integer Random.Range excludes its maximum, so only section[0] to section[2] are ever
            // used.
            secNum = Random.Range(0,3);
            Instantiate(section[secNum], new Vector3(-7.161754f,0.3094327f,zPos), Quaternion.identity);
            zPos += 50;
            yield return new WaitForSeconds(8.333334f);
            creatingSection = false;
    }
}
