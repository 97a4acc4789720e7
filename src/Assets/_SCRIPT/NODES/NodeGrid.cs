using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ExecuteInEditMode also runs this in the editor, so play-only work is guarded by
/// Application.isPlaying.
/// </summary>
[ExecuteInEditMode]
public class NodeGrid : MonoBehaviour {
	public List<Node> nodeGrid;          //list of nodes in the map
	public List<Node> _debug_path;
    public List<HoleNodeGrid> path_blocks = new List<HoleNodeGrid>();

    private Node debug_start_node;
	public PolygonCollider2D grid_collider;   //collider that indicate the bounds of the map
	public GameObject test_start, test_end;
	
	[SerializeField]private int grid_colums, grid_rows;
	public float node_distance = 0.4f;              //distance between each node
	public float node_x_multypiler = 1f;
	public float node_y_multypiler = 1f;
	private int neighbours_range = 1;			//range of nodes that will be searched as neighbours of one node
	public bool diagonal_movement = true;		//is the character able to move diagonal between nodes?
	
	public bool draw_gizmos = true;             //variable to enable/disable gizmos drawing
	


	
    private void Awake() {
		if (Application.isPlaying) 
		{
			
			// Only the transform's z changes. Node positions are stored separately at z = 0 and do
			// not move with it.
			transform.position = new Vector3(transform.position.x, transform.position.y, 100f);
		}
	}

	private void Update() {
		if (Application.isPlaying) 
		{
		}
	}
	
    private void test_find_path() {
	    if (test_start != null && test_end != null) {
		    debug_start_node = find_closest_node(test_start.transform.position);
		    _debug_path = find_path(find_closest_node(test_start.transform.position), find_closest_node(test_end.transform.position));
	    } 
    }

	private void OnDrawGizmos()
	{
		if (draw_gizmos) 
		{
			if(grid_collider != null)
			{
                Gizmos.DrawWireCube(grid_collider.bounds.center, grid_collider.bounds.size);
            }
			draw_nodes();
		}
		
	}
	
	private void draw_nodes() {
		if (nodeGrid != null && nodeGrid.Count > 0) 
		{
			// Marker size scales with the spacing, e.g. node_distance 0.4 gives a radius of 0.08.
			float radius = node_distance / 5f;
			foreach (Node n in nodeGrid) 
			{
				if (n.walkable) 
				{ 
					Gizmos.color = Color.blue; 
				} 
				else {
					Gizmos.color = Color.red;
				}
				// Path nodes turn yellow whatever their walkable colour was.
				if (Application.isPlaying && _debug_path != null) 
				{ 
					if (_debug_path.Contains(n)) 
					{ 
						Gizmos.color = Color.yellow;
					}
				}
                Gizmos.DrawSphere(n.Position, radius);
			}
		}
	}
	
	public Node find_closest_node(Vector3 _position) {
		// Nodes sit at z = 0, so the query point is flattened to the same plane.
		_position.z = 0f;
		Node closestNode = null;
		float distance = 0f;
		foreach (Node n in nodeGrid)
		{
			float aux_dist = calculation.get_distance_2d(_position, n.Position);
			// Only walkable nodes can be chosen. With no walkable node the result is null, and
			// find_path then returns an empty list.
			if (is_walkable(n)) 
			{
				if (aux_dist < distance || closestNode == null) 
				{
					distance = aux_dist;
					closestNode = n;
				}	
			}
		}
		return closestNode;
	}
    
	/// <summary>
	/// Each end snaps to its nearest walkable node, so the path can start and end away from the
	/// given positions.
	/// </summary>
	public List<Node> find_path(Vector3 _start, Vector3 _end) {					//search path used when you insert a start and destination position
		return find_path(find_closest_node(_start), find_closest_node(_end));	// Vector3
	}
	
	public List<Node> find_path(Node _startNode, Node _endNode) {					//search path used when you insert a start and destination position
		List<Node> finalPath = new List<Node>();           //initialize the final path
		
		// A null end, such as when no walkable node exists, gives an empty path rather than an
		// exception.
		if (_startNode == null || _endNode == null) 
		{
			return finalPath;
		}
		List<Node> openList = new List<Node>();          //list in which we save all open list items
		HashSet<Node> closedList = new HashSet<Node>();       //list in which we save all closed list items
		List<int> neighbourList;                    //list which holds node neighbours

		// g, h and parentNode live on the shared Node objects and carry over between searches. A
		// node's values are only trusted after this search has put it in a list.
		Node currentNode = _startNode;
		Node neighbourNode;
		float cost, heuristic;
		float cost_x = 1f;                                   //cost to go in one node to another
		// Approximately sqrt(2), so a diagonal step costs about the same as its real length.
		float cost_diagonal = 1.414f;
		currentNode.g = 0f;                                 //G cost (distance from current node to start node)
		currentNode.h = calculate_heuristic(currentNode, _endNode, cost_x, cost_diagonal);                                 //H cost (estimated distance from this node to destination node)
		
		// If start equals end this loop is skipped and the path is just the start node.
		while (currentNode != _endNode) {
			neighbourList = currentNode.neighbors;   //store current node neighbours in the list
			foreach (int n in neighbourList) {          //go trought each neighbour
				// Neighbour entries are IDs, and they index nodeGrid only because create_grid adds
				// nodes in ID order.
				neighbourNode = nodeGrid[n];            //get the neighbout node
				if (!is_walkable(neighbourNode)) {
					continue;
				} 

				if (neighbourNode.x != currentNode.x && neighbourNode.y != currentNode.y) {      //check if neighbour current node is diagonal
					cost = currentNode.g + cost_diagonal;                                //if it is diagonal, save the diagonal cost
				} else {
					cost = currentNode.g + cost_x;                                      //if it is not, save the expected cost
				}

				heuristic = calculate_heuristic(neighbourNode, _endNode, cost_x, cost_diagonal);

				// The else branch overwrites values left from an earlier search, so stale g is
				// never compared here.
				if (openList.Contains(neighbourNode) || closedList.Contains(neighbourNode)) {   //check if this neighbour node is already in the open list or the closed list
					if (neighbourNode.g > cost) {                                                    //and if the cost for this neighbour is bigger than what we calculated
						neighbourNode.g = cost;
						neighbourNode.h = heuristic;
						neighbourNode.parentNode = currentNode.ID;
					}
				} else {                                                                                                                //if this node doesnt exist in any list
					neighbourNode.g = cost;
					neighbourNode.h = heuristic;
					neighbourNode.parentNode = currentNode.ID;
					openList.Add(neighbourNode);
				}
			}
			closedList.Add(currentNode);
			openList.Remove(currentNode);
			if (openList.Count <= 0) 
			{			//if we reach the end of the open list but we cant find the final node, we return a empity list
				return finalPath;
			}
			// Linear scan for the lowest f. On a tie the earlier node wins.
			currentNode = openList[0];				//select the first open list item to be the current node, because it is the one with the lowest F cost
			foreach (Node n in openList) {
				if (n.f < currentNode.f) {
					currentNode = n;
				}
			}
		}
		currentNode = _endNode;					//currently we are at the end of the open list, but we want to travel backwards in the finalPath and not nodeGrid
		while (currentNode != _startNode) {                 //while currentNode is different than the StartNode
			finalPath.Add(currentNode);                     //add this node to the final path	
			// Walks parent IDs back from the end node, relying on the same ID == index rule.
			currentNode = nodeGrid[currentNode.parentNode];  //now we save currentNode as the parent node of this one to go backwards
		}
		finalPath.Add(currentNode);                         //add start node to the final path
		finalPath.Reverse();                                //reverse the list to set this node first
		_debug_path = improve_path(finalPath);

        return _debug_path;
	}
    
	private bool is_walkable(Node _node) { 
		return(_node.walkable);
    }

    private float calculate_heuristic(Node _node, Node _destinationNode, float _cost = 1, float _diagonalCost = 1) {
        //if there are diagonal movements
        return diagonalHeuristic(_node, _destinationNode, _cost, _diagonalCost);
    }

    /// <summary>
    /// Calculate a diagonal Heurstic
    /// </summary>
    /// <param name="node"></param>
    /// <param name="destinationNode"></param>
    /// <param name="cost"></param>
    /// <param name="diagonalCost"></param>
    /// <returns></returns>
    private float diagonalHeuristic(Node _node, Node _destinationNode, float _cost = 1f, float _diagonalCost = 1f) {
	    float dx = Mathf.Abs(_node.x - _destinationNode.x);
	    float dy = Mathf.Abs(_node.y - _destinationNode.y);
	    // Octile distance: straight cost times (dx + dy), with each diagonal replacing two
	    // straights. Example: dx = 3, dy = 1 gives 4 + (1.414 - 2) * 1 = 3.414.
	    return _cost * (dx + dy) + (_diagonalCost - 2 * _cost) * Mathf.Min(dx, dy);
    }
	
    private float diagonalHeuristic_bridatra(Node _node, Node _destinationNode, float _cost = 1f, float _diagonalCost = 1f) {
	    float dx = Mathf.Abs(_node.x - _destinationNode.x);
	    float dy = Mathf.Abs(_node.y - _destinationNode.y);

	    float diagonals = Mathf.Min(dx, dy);
	    float straights = (dx + dy);
	    // Same value as diagonalHeuristic, written as diagonals plus the remaining straights.
	    return (_diagonalCost * diagonals + _cost * (straights - 2 * diagonals));
    }
	
	
	/// <summary>
	/// Check if there are more easy route to the path and make it simpler
	/// </summary>
	/// <param name="_path"></param>
	/// <returns></returns>
    public List<Node> improve_path(List<Node> _path) {							//funciton used to simplify the path
		
		Node curent_node, destination_node;
		int current_path_index = 0;
		int destination_path_index = _path.Count - 1;

		List<Node> simple_path = new List<Node>();
		
		float distance;
		// Lines are sampled every quarter of a node spacing, e.g. 0.1 units for spacing 0.4, so a
		// 1.0-unit line gets about 10 checks.
		float resolution_distance = node_distance / 4;
		float percentage = 0f;
		Vector2 aux_point;

		bool least_possible_way;

		// Caps the outer loop so it can never spin forever.
		int failsafe = 9999;

		while(current_path_index < _path.Count - 1 && failsafe > 0) 
		{
			failsafe--;
			if(failsafe <= 0) {
				MonoBehaviour.print("overflow");
			}
			while(current_path_index < destination_path_index) {                //move the index pointer to the following nodes of the path
				curent_node                 = _path[current_path_index];        //create a node with the current path item
				destination_node        = _path[destination_path_index];        //create a node with the next path item
				distance                    = Vector2.Distance(curent_node.Position, destination_node.Position);          //get distance betwwen this two nodes
				least_possible_way      = true;

				percentage = 0f;

				// The last sample reaches percentage >= 1, and Lerp clamps it to the destination
				// itself.
				while(percentage < 1f) {																	//check points of the path at a quarter of the node distance to see if there is no collider interrupting the path
					percentage += resolution_distance / distance;
					aux_point	= Vector2.Lerp(curent_node.Position, destination_node.Position, percentage);
					
					if(!grid_collider.OverlapPoint(aux_point) ||  check_pathblocks(aux_point) == true) {        //check if there is collider between this two nodes
						least_possible_way = false;															
						// Forces the sampling loop to exit on the first blocked point.
						percentage = 1f;
					}
				} 
				if (least_possible_way) {                             //if statement passes, there is no collider between this nodes
					simple_path.Add(curent_node);
					current_path_index = destination_path_index;
				} else if(current_path_index + 1 == destination_path_index) {
					simple_path.Add(curent_node);
					current_path_index = destination_path_index;
				} else {
					destination_path_index--;                       //if we reach this point, it means the collider interrupts the path between this nodes, so we have to get a new destination node. If it is not possible, continue to get the resulting path
				}
			
			}
			current_path_index = destination_path_index;
			destination_path_index = _path.Count - 1;
		}
		// Only segment starts are added in the loop, so the last node is appended here.
		simple_path.Add(_path[_path.Count - 1]);
		return simple_path;
	}

    private bool check_pathblocks(Vector2 _aux_point) { 
		foreach (HoleNodeGrid hng in path_blocks) {

			// Inactive blocks are ignored. Path blocks are consulted only during simplification,
			// not by find_path.
			if(hng.active && hng.area.OverlapPoint(_aux_point)) {
				return true;
			}

		}
		return false;
	}

	public void prebake_nodes() {						//call create_grid function to create the nodes of the grid
		if(grid_collider != null) {
		    print("baking nodes...");
			create_grid();
			print("Finished baking nodes!");
		} else {
			print("Grid Collider is missing...");
		}
	}
	
	public void atach_to_player() {
		// Needs an object tagged "Player" that has a Game_Character.
		Game_Character player = GameObject.FindGameObjectWithTag("Player").GetComponent<Game_Character>();
		player.PathFinder = this;
	}

	private void create_grid() {										//create the entire grid of nodes
		nodeGrid = new List<Node>();
		Vector3 min = grid_collider.bounds.min;
		Vector3 max = grid_collider.bounds.max;
		float x_increment = node_distance * node_x_multypiler;					//distance between each node
        float y_increment = node_distance * node_y_multypiler;                  //distance between each node
        // Truncated count of gaps. There is one more node than gaps, e.g. width 4 with increment
        // 0.4 gives 10 gaps and 11 nodes per row.
        int colums = (int)(calculation.get_distance_2d(min.x, max.x) / x_increment);                      //number Colums of nodes
		int rows = (int)(calculation.get_distance_2d(min.y, max.y) / y_increment);                            //number rows of nodes
		int ID = 0;													
		for (int j = 0; j <= rows; j++) {							//create the map
			for (int i = 0; i <= colums; i++) {
				// Equals i + j * (colums + 1), matching the colums + 1 nodes per row, so ID is the
				// node's index in nodeGrid. Example: colums 10, i 3, j 2 gives 25.
				ID = i + (j * colums) + j;
				nodeGrid.Add(create_node(new Vector3(min.x + i * x_increment, min.y + j * y_increment, 0), ID, i, j));
			}
		}
		// These must be set before link_nodes, because search_neighbours uses them for IDs and
		// bounds.
		grid_colums = colums;
		grid_rows = rows;
		print("Number colums: " + colums);
		print("Number rows: " + rows);
		print("Number of nodes created: " + nodeGrid.Count);
		link_nodes();
	}

	private Node create_node(Vector3 _position, int _ID, int _gridX, int _gridY) {
		Node n = new Node();
		n.Position = _position;
		n.ID = _ID;
		n.gridX = _gridX;
		n.gridY = _gridY;

		// walkable is decided only here, from the node's position inside the collider when baked.
		if (grid_collider.OverlapPoint(new Vector2(_position.x, _position.y))) {
			n.walkable = true;
		}


		return n;
	}
	
	private void link_nodes() {										//link nodes, find out which are the node neighbours
		foreach (Node n in nodeGrid) {
			search_neighbours(n);
		}
		print("nodes linked");
	}

	/// <summary>
	/// Find the neighbours of a node inside the grid
	/// </summary>
	/// <param name="_node"></param>
	private void search_neighbours(Node _node) {
		int x = 0;
		int y = 0;
		int node_ID;
		List<int> nodeNeighbours = new List<int>();


		// With range 1 this gives up to 8 neighbours, or 4 without diagonals, and fewer on grid
		// edges. Unwalkable neighbours are kept and are filtered out during the search.
		for (y = _node.gridY - neighbours_range; y <= _node.gridY + neighbours_range; y++) {
			for (x = _node.gridX - neighbours_range; x <= _node.gridX + neighbours_range; x++) {
				if ((x == _node.gridX) && (y == _node.gridY))
				{
					continue;
				}
				if (!diagonal_movement && (x != _node.gridX) && (y != _node.gridY))
				{
					continue;
				}
				node_ID = x + (y * grid_colums) + y;
				// The upper bounds are inclusive because indices run 0..grid_colums and
				// 0..grid_rows.
				if (x >= 0 && x <= grid_colums && y >= 0 && y <= grid_rows) 
				{
					nodeNeighbours.Add(node_ID);
				}
                    
				
			}
		}
		_node.neighbors = nodeNeighbours;

	}
}
