/*
 * A projectile that destroys itself after 4 seconds, on hitting an obstacle, or on hitting the
 * player, whom it damages first.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{

    void Start()
    {
        Destroy(gameObject, 4);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            PlayerHealth ph = col.GetComponent<PlayerHealth>();
            ph.TakeDamage();
            Destroy(gameObject);
        }

        if (col.CompareTag("Obstacle"))
        {
            Destroy(gameObject);
        }
    }
}
