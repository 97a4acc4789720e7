/*
 * Keeps a UI text label next to a target object and inside the camera view. Each frame, Update
 * moves the label onto the target, then center_text shifts it so the label and a margin stay in
 * view. The camera sizes from resolution_manager act as half extents around the camera. The Text
 * setter decides what is shown and keeps the requested string. set_target calls Update at once, so
 * Start must first have fetched the Text component.
 */
using UnityEngine.UI;
using UnityEngine;

public class floating_text : MonoBehaviour 
{
    private Text txt_dialog;
    public GameObject center;

    /// <summary>
    /// Dialog labels follow the subtitles switch; other labels always show their text.
    /// </summary>
    [HideInInspector]
    public bool is_dialog_text = false;
    /// <summary>
    /// The last string passed to Text, kept even when the shown text is blanked or swapped, so
    /// clear can match it.
    /// </summary>
    public string real_text = string.Empty;

    #region camara_info
    private float camera_height;
    private float camera_width;
    private float text_width;
    private float text_height;
    private float separation_x_edge;
    private float separation_y_edge;
    /// <summary>
    /// Edge margins in the label's own units; center_text multiplies them by localScale.
    /// </summary>
    private float separation_x_edge_orig = 15;
    private float separation_y_edge_orig = 15;
    /// <summary>
    /// Size caps read from the RectTransform in Start; any preferred size above them is not
    /// counted.
    /// </summary>
    private float max_text_width;
    private float max_text_height;
    #endregion

    private Vector3 aux_posi;

    public void set_target(GameObject _target)
    {
        center = _target;
        // Positions the label right away instead of waiting a frame.
        Update();
    }

    public bool is_target(GameObject _target)
    {
        return _target == center;
    }

    public Color Color
    {
        get {return txt_dialog.color;}
        set {txt_dialog.color = value;}
    }

    public string Text
    {
        get { return txt_dialog.text;  }

        set 
        {
            real_text = value;
            // With subtitles off, dialog labels show nothing. In cat mode a non-empty string is
            // shown through root.get_cat_text, while an empty one passes through unchanged.
            if (root.subtitles_on || !is_dialog_text)
            {
                if (!root.cat_mode)
                {
                    txt_dialog.text = value;
                    
                }
                else
                    if (value != string.Empty)
                        txt_dialog.text = root.get_cat_text(value);
                    else
                        txt_dialog.text = value;
            }
            else
                txt_dialog.text = string.Empty;     
        }
    }

    public void clear(string _text)
    {
        // Blanks the label only if it still holds _text, so a newer line placed on it stays.
        if (real_text == _text)
            txt_dialog.text = string.Empty;
    }

    void Start()
    {
        txt_dialog = GetComponent<Text>();
        if (center != null)
        center_text(center.transform.position);
        RectTransform rt = GetComponent<RectTransform>();
        max_text_height = rt.rect.height;
        max_text_width = rt.rect.width;


    }

    private void center_text(Vector3 _posi)
    {
        calculate_camara_size();

        #region calculate_size
        // Size is the preferred size capped by the rect, then turned into world units with
        // localScale.
        text_width = Mathf.Min(txt_dialog.preferredWidth, max_text_width) * txt_dialog.transform.localScale.x;
        text_height = Mathf.Min(txt_dialog.preferredHeight, max_text_height) * txt_dialog.transform.localScale.y;
        txt_dialog.transform.position = _posi;
        separation_x_edge = separation_x_edge_orig * txt_dialog.transform.localScale.x;
        separation_y_edge = separation_y_edge_orig * txt_dialog.transform.localScale.y;
        #endregion

        #region Horizontal_Estimation

        // If half the width plus the margin fits in the view, clamp against the left edge, else
        // the right; if it doesn't fit, center the label on the camera. Example: camera x 0, half
        // width 10, text width 4, margin 1, target x 8. Then 8+2+1=11>10, so x becomes 10-1-2=7.
        if (text_width / 2 + separation_x_edge < camera_width)
        {
            if (txt_dialog.transform.position.x - text_width / 2 - separation_x_edge < Camera.main.transform.position.x - camera_width)
            {
                aux_posi = txt_dialog.transform.position; aux_posi.x = Camera.main.transform.position.x - camera_width + separation_x_edge + text_width / 2;
                txt_dialog.transform.position = aux_posi;
            }
            else if (txt_dialog.transform.position.x + text_width / 2 + separation_x_edge > Camera.main.transform.position.x + camera_width)
            {
                aux_posi = txt_dialog.transform.position; aux_posi.x = Camera.main.transform.position.x + camera_width - separation_x_edge - text_width / 2;
                txt_dialog.transform.position = aux_posi;
            }
        }
        else
        {
            aux_posi = txt_dialog.transform.position;
            aux_posi.x = Camera.main.transform.position.x;
            txt_dialog.transform.position =aux_posi;
        }
         
        #endregion
        #region Vertical_Estimation

        // Vertically, the position is treated as the label's bottom. The low clamp puts it one
        // margin above the bottom edge; the high clamp keeps its full height plus margin below the
        // top. Example: camera y 0, half height 5, text height 2, margin 1, y 3. Then 3+2+1=6>5,
        // so y becomes 2.
        if (text_height / 2 + separation_y_edge < camera_height)
        {
            if (txt_dialog.transform.position.y - separation_y_edge < Camera.main.transform.position.y - camera_height)
            {
                aux_posi = txt_dialog.transform.position; aux_posi.y = Camera.main.transform.position.y - camera_height + separation_y_edge;
                txt_dialog.transform.position = aux_posi;
            }
            else if (txt_dialog.transform.position.y + text_height + separation_y_edge > Camera.main.transform.position.y + camera_height)
            {
                aux_posi = txt_dialog.transform.position; aux_posi.y = Camera.main.transform.position.y + camera_height - separation_y_edge - text_height;
                txt_dialog.transform.position = aux_posi;
            }
        }
        else
        {
            aux_posi = txt_dialog.transform.position;
            aux_posi.y = Camera.main.transform.position.y - camera_height + separation_y_edge;
            txt_dialog.transform.position = aux_posi;
        }

        #endregion

    }

    private void calculate_camara_size()
    {
        // Read on each call, so a size change takes effect on the next frame.
        camera_height = resolution_manager.camera_height;
        camera_width = resolution_manager.camera_width;
    }

    void Update()
    {
        if (center != null)
            center_text(center.transform.position);
    }
}
