/*
 * Fifty seconds after Start, destroys this object, but only if its name at Start was
 * "Section(Clone)", the name an instantiated copy of an object named Section gets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Destroyer : MonoBehaviour
{
    public string parentName;
    // Start is called before the first frame update
    void Start()
    {
        parentName = this.transform.name;
        StartCoroutine(DestroyClone());
    }

    private IEnumerator DestroyClone()
    {
        yield return new WaitForSeconds(50f);
        if (parentName == "Section(Clone)")
        {
            Destroy(gameObject);
        }  
    }
}
