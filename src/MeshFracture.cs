/*
 * Gathers the rigidbodies and transforms of this object and its children when woken, and prints a
 * message each time any collider enters its trigger.
 */
using UnityEngine;

public class MeshFracture : MonoBehaviour 
{
    Rigidbody[] partsRBs;
    Transform[] partsTs;




    void Start()
    {

    }

    void Awake()
    {
        partsRBs = transform.GetComponentsInChildren<Rigidbody>();

        partsTs = transform.GetComponentsInChildren<Transform>();

        foreach (Rigidbody rb in partsRBs)
        {
        }
    }

    void OnTriggerEnter(Collider other)
    {
        print("Triggered");
        if (other.gameObject.layer == 17)
        {
        }
        else if(other.gameObject.layer == 23)
        {
        }
    }


    void Update()
    {
    }
}
