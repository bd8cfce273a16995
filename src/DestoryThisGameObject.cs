/*
 * Asks Unity each frame to destroy this GameObject after timeofDestruction seconds.
 */
using UnityEngine;

public class DestoryThisGameObject : MonoBehaviour
{
    public float timeofDestruction;
    void Start()
    {

    }

    void Update()
    {
        Destroy(gameObject,timeofDestruction);
    }
}
