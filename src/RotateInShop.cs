/*
 * Spins the object 0.5 degrees about its y axis each frame.
 */
using UnityEngine;

public class RotateInShop : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(0,0.5f,0);
    }
}
