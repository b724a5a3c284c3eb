/*
 * Draws a red sphere of radius one at the object while it is selected.
 */
using UnityEngine;


//For debugging
public class drawGizmo : MonoBehaviour
{
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 1);
    }
    
}
