/*
 * Each frame, moves the object forward at moveSpeed units per second. While A/D or the arrow keys
 * are held, it also moves sideways at lrspeed, held roughly between x -12.6 and -7.
 */
using UnityEngine;

public class objMovement : MonoBehaviour
{
    public float moveSpeed = 6f;
    public float lrspeed = 4f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed);
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) {
            // The limit is checked before the step, so x can pass a bound by up to one frame's
            // step. Translate moves in local space while the check uses world x.
            if (gameObject.transform.position.x > -12.6) {
                transform.Translate(Vector3.left * Time.deltaTime * lrspeed);
            }
        }
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) {
            if (gameObject.transform.position.x < -7) {
                transform.Translate(Vector3.left * Time.deltaTime * lrspeed * -1);
            }
        }
    }
}
