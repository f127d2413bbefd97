using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuperSaiyan : MonoBehaviour
{
    public static bool powerup = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        // 50 coins, the powerup's cost, are enough.
        if (Input.GetKey("p") && CollactableControl.coinCount >= 50 && powerup == false)
        {
            powerup = true;
            StartCoroutine(Fullpower());
        }
    }
    private IEnumerator Fullpower()     // 50 coins to use, 10 sec duration
    {
        // Coins are deducted once at activation, and powerup turns off ten seconds later.
        CollactableControl.coinCount = (CollactableControl.coinCount - 50);
        yield return new WaitForSeconds(10f);
        powerup = false;
    }
}
