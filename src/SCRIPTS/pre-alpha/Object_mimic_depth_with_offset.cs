/*
 * Empty component; it declares no fields or methods.
 */
using UnityEngine;

public class Object_mimic_depth_with_offset : MonoBehaviour {

}
