/*
 * Keeps a character's sprite sorting order current by recomputing it only in frames where its
 * center has moved.
 */
using UnityEngine;

public class Character_depth : Object_depth {

	public Object_depth_editor childs_sp_editor;

	void Awake()
	{

		if ( childs_sp_editor != null )
		{
			sp_childs = childs_sp_editor.sp_childs;
		}

	}

	void Update()
	{

		if ( position != center.position )
		{
			
			update_sorting_order();

		}

	}

}
