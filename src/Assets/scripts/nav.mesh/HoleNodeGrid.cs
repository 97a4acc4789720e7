/*
 * Marks the pathfinding grid nodes inside a 2D collider as unwalkable while active, and as
 * walkable when it is switched off or disabled. Start moves the object to z 100, adds it to the
 * grid's path_blocks and applies it if active. Nodes outside the area are left as they are.
 */
using UnityEngine;

public class HoleNodeGrid : MonoBehaviour 
{
    public Collider2D area;
    public NodeGrid pathfinder;
    public bool active = true;

	// Use this for initialization
	void Start () 
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, 100);
        if (pathfinder != null)
            pathfinder.path_blocks.Add(this);
        if (active)
            calculate();
	}
	
    private void calculate()
    {
        if (pathfinder != null)
            if (area != null)
            foreach (Node _n in pathfinder.nodeGrid)
            {
                if (area.OverlapPoint(_n.Position))
                    _n.walkable = !active;
            }
    }

    public void setactive(bool _b)
    {
        active = _b;
        calculate();
    }

    void OnDisable()
    {
        setactive(false);
    }
}
