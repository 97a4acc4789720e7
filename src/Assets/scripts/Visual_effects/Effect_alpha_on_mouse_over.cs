/*
 * Fades a sprite in while the mouse is over the object and out once it leaves. The mouse callbacks
 * only set focus, and Update moves alpha by speed times speed_multipiler per second, 10 per second
 * at the defaults, so a full fade takes about 0.1 s.
 */
using UnityEngine;

public class Effect_alpha_on_mouse_over : MonoBehaviour {

	public SpriteRenderer sp_render;
	public float speed_multipiler = 1;
	float speed = 10;
	
	bool focus;
	
	void Start() {

		if (sp_render == null) {

			print("sprite renderer not found: " + gameObject.name);
			Destroy(this);
		}
	}
	
	void Update()
	{
		if(focus)
		{
			if(sp_render.color.a < 1)
			{
				calculation.change_alpha(sp_render.color.a + speed * speed_multipiler * Time.deltaTime,sp_render);
				
				
			}
			
		}
		else
		{
			if(sp_render.color.a > 0)
			{
				calculation.change_alpha(sp_render.color.a - speed * speed_multipiler * Time.deltaTime,sp_render);
				
			}
		}
	}
	
	//element trigger start
	
	
	
	public void OnMouseEnter()
	{
		
		focus = true;
		
	}
	
	public void OnMouseExit()
	{
		
		focus = false;
		
	}
}
