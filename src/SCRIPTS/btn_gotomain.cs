/*
 * Clickable button that hides itself in the main_menu scene. On click it calls root.exit_game when
 * save_game is set, otherwise root.finish_game.
 */
using UnityEngine;

public class btn_gotomain : MonoBehaviour
{

    public bool save_game = true;

	void Awake () {
		
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "main_menu")
		{
			gameObject.SetActive(false);
		}

	}

    void OnMouseUpAsButton()
    {
        if (save_game)
        {
            root.exit_game();
        }
        else
        {
            root.finish_game();
        }

    }
}
