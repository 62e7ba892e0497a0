/*
 * Turns a fragment into a free physics body the first time a collider on layer 17 or 23 enters its
 * trigger, and frees every layer 9 rigidbody within radius and blasts it outward.
 */
using System.Collections.Generic;
using UnityEngine;

public class PartFracture : MonoBehaviour {

    public float force;
    public float radius;
    public List<GameObject> neighboursGameObjects;
    [HideInInspector]
    public bool hited;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 17 
            || other.gameObject.layer == 23)
        {
            // The flag makes the break run only once, and it is also set on each freed neighbour,
            // so a later hit on one of them does not start another blast.
            if (!hited)
            {
                hited = true;
                print("Triggered with " + other.gameObject.layer);
                transform.GetComponent<Collider>().isTrigger = false;
                transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

                Collider[] neighbours = Physics.OverlapSphere(transform.position, radius);

                foreach (Collider neighbour in neighbours)
                {
                    // Each layer 9 collider with a Rigidbody must also carry PartFracture, or
                    // setting hited throws.
                    if (neighbour.gameObject.layer == 9 && neighbour.GetComponent<Rigidbody>() != null)
                    {
                        neighbour.gameObject.GetComponent<PartFracture>().hited = true;
                        neighbour.transform.GetComponent<Collider>().isTrigger = false;
                        neighbour.transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        print("boom");
                        // The explosion is centred on this part.
                        // VelocityChange makes the push ignore mass.
                        neighbour.GetComponent<Rigidbody>().AddExplosionForce(force, transform.position, radius, 0, ForceMode.VelocityChange);
                    }

                }
            }
        }
    }
}
