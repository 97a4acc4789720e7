using UnityEngine;
using UnityEngine.UI;

//este componente obtiene el alpha de otro componente SpiteRenderer y se lo aplica al componente Text de este mismo gameObject 
public class text_copy_sprender_alpha : MonoBehaviour {

	public SpriteRenderer parent_obj;

	Text txt_obj;

	Color _auxcolor;

	void Start () {
		
		if ( parent_obj == null )
		{

			Destroy(this);

		}
		else
		{

			txt_obj = GetComponent<Text>();

			if ( txt_obj == null )
			{
				
				Destroy(this);

			}

		}

	}

	// Update is called once per frame
	void Update () {
		
		// Covers the frame before a Destroy from Start takes effect; only alpha is copied, the
		// Text keeps its RGB.
		if ( txt_obj == null )
		{
			return;
		}

		_auxcolor = txt_obj.color;
		_auxcolor.a = parent_obj.color.a;
		txt_obj.color = _auxcolor;

	}
}
