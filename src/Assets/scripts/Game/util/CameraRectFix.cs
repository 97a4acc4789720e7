using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraRectFix : MonoBehaviour
{
    // Awake is called before the scene's sceneLoaded, so the scene it is in is fixed too
    void Awake()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Letterboxes or pillarboxes Camera.main to 16:9 on each scene load. For example, a 4:3
        // window gives 1.333 / 1.778 = 0.75, so the rect is full width, 0.75 high and y = 0.125.
        float targetaspect = 16.0f / 9.0f;

        float windowaspect = (float)Screen.width / (float)Screen.height;

        float scaleheight = windowaspect / targetaspect;

        float scalewidth = 1.0f / scaleheight;

        Rect rect = Camera.main.rect;
        if (scaleheight < 1.0f)
        {
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1f - scaleheight) / 2f;
        }
        else
        {
            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1f - scalewidth) / 2f;
            rect.y = 0;
        }
        Camera.main.rect = rect;
    }
}
