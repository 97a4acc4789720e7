/*
 * Serializable pathfinding node holding integer neighbor and parent references, grid coordinates,
 * costs g and h, and walkability.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]  
public class Node  
{   
	[SerializeField]  
	public List<int> neighbors;  
	public int parentNode;  
	public int ID;

    public int gridX, gridY;
    public float g, h;
    public float x;
    public float y;

    /// <summary>
    /// Total cost used to rank nodes, the sum of g and h.
    /// </summary>
    public float f { get { return g + h; } }

    /// <summary>
    /// Stores only x and y; z is dropped on set and read back as 0.
    /// </summary>
    public Vector3 Position
    {
        get { return new Vector3(x,y); }
        set
        {
            x = value.x;
            y = value.y;
        }
    }

    public bool walkable;
}  
