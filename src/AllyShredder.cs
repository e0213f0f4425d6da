/*
 * Removes every object that enters its trigger except those tagged Ally, which pass through.
 */
using UnityEngine;

public class AllyShredder : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Ally"))
        {

        }

        else
        {
            Destroy(other.gameObject);
        }
    }
}
