using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraRectFix : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        float targetaspect = 16.0f / 9.0f;

        float windowaspect = (float)Screen.width / (float)Screen.height;

        float scaleheight = windowaspect / targetaspect;

        float scalewidth = 1.0f / scaleheight;

        Rect rect = Camera.main.rect;
        rect.width = scalewidth;
        rect.x = (1f - scalewidth) / 2f;
        Camera.main.rect = rect;
    }
}
