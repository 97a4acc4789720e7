/*
 * Animation-event handlers that set the linked character's movement speed. They can use the walk
 * or run constant, an explicit value, or 0.01, which almost stops it.
 */
using UnityEngine;

public class animation_prevent_walking : MonoBehaviour 
{
    public Game_Character g_character;

    private void set_walking_speed()
    {
        g_character.Movement_speed = constNames.WALK_SPEED;
    }

    private void set_running_speed()
    {
        g_character.Movement_speed = constNames.RUN_SPEED;
    }

    private void cant_walk()
    {
        g_character.Movement_speed = 0.01f;
    }

    private void set_movement_speed(float _f)
    {
        g_character.Movement_speed = _f;
    }
}
