/*
 * Holds mesh filters assigned in the inspector; Start is empty.
 */
using UnityEngine;

public class _3D_Optimization : MonoBehaviour
{
    public MeshFilter[] meshFilters;

    void Start()
    {

    }
}
