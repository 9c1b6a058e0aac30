/*
 * Holds an empty Horizontal_2D method; calling it has no effect.
 */
using UnityEngine;

public class OrientationTweaks : MonoBehaviour
{
    public void Horizontal_2D()
    {

    }
}
