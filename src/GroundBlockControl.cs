/*
 * Holds a ground cell's grid coordinates, which the field builders set.
 */
using UnityEngine;

public class GroundBlockControl : MonoBehaviour
{

    public Vector2? coords;

}
