/*
 * Every frame, writes the static coin count into two text displays, so changes made by other
 * scripts show on screen.
 */
using UnityEngine;
using TMPro;

public class CollactableControl : MonoBehaviour
{
    public static int coinCount;
    public GameObject coinCountDisplay;
    public GameObject coinEndDisplay;
    private void Update() {
        coinCountDisplay.GetComponent<TextMeshProUGUI>().text = coinCount.ToString();
        coinEndDisplay.GetComponent<TextMeshProUGUI>().text = coinCount.ToString();
    }
}
