/*
 * A loading canvas kept across scene loads that binds to the current main camera each time it is
 * enabled, and reveals text_go only after staying enabled for two seconds; disabling resets the
 * timer and hides the text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class loading_object_bh : MonoBehaviour {
    public GameObject text_go;
    private float time_after_enable;
    private Canvas canv_script;
    private float time_to_apear = 2.0f;
    
    void Awake () {
        DontDestroyOnLoad (gameObject);
        canv_script = GetComponent<Canvas> ();
    }
    void Start () {
        canv_script = GetComponent<Canvas> ();
    }
    void OnEnable () {
        if (Camera.main != null && canv_script != null) {
            canv_script.worldCamera = Camera.main;
        }
    }
    void OnDisable () {
        time_after_enable = 0.0f;
        text_go.SetActive (false);
    }
    /// <summary>
    /// Adds time until 2.0 is reached; the text is shown on the call after that.
    /// </summary>
    public void count_time (float _time) {
        if (time_after_enable < time_to_apear) {
            time_after_enable += _time;
        } else {
            if (!text_go.activeSelf) {
                text_go.SetActive (true);
            }
        }
    }

    void Update () {
        count_time (Time.deltaTime);

    }
}
