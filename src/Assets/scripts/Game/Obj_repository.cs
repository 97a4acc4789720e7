/*
 * Holds prefabs, audio clips and hotspot sprites assigned in the scene, and registers itself as
 * root.Obj_repo so other scripts reach these assets through that static field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase;
using Firebase.Analytics;
using Firebase.Extensions;

public class Obj_repository : MonoBehaviour
{
    public GameObject btn_dialog_item;
    public GameObject biology_book;
    public GameObject ghost_book;
    public GameObject mobile_btns;

    public AudioClip normal_step_1;
    public AudioClip normal_step_2;

    public AudioClip sfx_grab_item;
    public AudioClip sfx_grab_diamond;
    public AudioClip sfx_chain;
    public AudioClip sfx_key;
    public AudioClip sfx_coin;
    public AudioClip sfx_bottle;
    public AudioClip sfx_book;
    public AudioClip sfx_book_page;
    public AudioClip sfx_toy;
    public AudioClip sfx_fart;
    
    public Sprite hotspot_normal;
    public Sprite hotspot_arrow;


    // Start is called before the first frame update
    void Start()
    {
        // Registration happens in Start, so root.Obj_repo stays null for code that reads it
        // earlier, and a second instance replaces the first.
        root.Obj_repo = this;
    }
}
