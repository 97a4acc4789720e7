/*
 * At start moves onto target and copies its world x scale uniformly.
 */
using UnityEngine;

public class snap_to_object_on_start : MonoBehaviour {

	public GameObject target;
	float aux;

	void Start()
	{

		gameObject.transform.position = target.transform.position;
		gameObject.transform.localScale = Vector3.one;

		// Local scale one makes lossyScale equal the parent's: a target of 2 and a parent of 0.5
		// give a local scale of 4.
		aux = (target.transform.lossyScale.x / transform.lossyScale.x);

		gameObject.transform.localScale = new Vector3( aux, aux, aux );

	}

}
