/*
 * Any trigger contact plays the coin sound, adds one to the shared coin count, and hides this
 * coin.
 */
using UnityEngine;

public class CoinCollector : MonoBehaviour
{
    public AudioSource coinFX;
    private void OnTriggerEnter(Collider other) {
        coinFX.Play();
        CollactableControl.coinCount++;
        gameObject.SetActive(false);
    }
}
