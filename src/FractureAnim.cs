/*
 * Plays a break animation when a collider on layer 17 enters this obstacle's trigger, speeding it
 * up by the hitting vehicle's speed, then two seconds later calls resetObstacle, which raises
 * ObstacleHited and crossfades the animator back to "Stable" at speed 1.
 */
using UnityEngine;

public class FractureAnim : MonoBehaviour
{
    public delegate void ObstacleHitDelegate(GameObject go);

    public event ObstacleHitDelegate ObstacleHited;

    public float animFactor = 85;
    Rigidbody[] partsRBs;
    Transform[] partsTs;
    Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
        partsRBs = transform.GetComponentsInChildren<Rigidbody>();
        partsTs = transform.GetComponentsInChildren<Transform>();
    }


    public void resetObstacle()
    {
        if(ObstacleHited != null)
            ObstacleHited(gameObject);
        animator.Play("Break", -1, -1f);
        animator.CrossFade("Stable", 0f);
        animator.speed = 1f;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 17)
        {
            animator.SetTrigger("Hit");
        
            PlayerVehicleController PVC = other.GetComponentInParent<PlayerVehicleController>();
            if(PVC != null)
                animator.speed += PVC.speed/animFactor;
            Invoke("resetObstacle",2f);
        }
    }
    void Update()
    {
    }
}
