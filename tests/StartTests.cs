/*
 * Boots a fresh session through the splash and the main menu into the first room, then checks that
 * one floor tap carries the player most of the way to the tapped point.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void root_boots_through_splash_and_menu_into_the_first_room_where_a_tap_walks_the_player()
    {
        Session.Start();
        Host.Frame();
        Assert.Equal(6, saveload_bh.savedGames.Count);
        Assert.True(root.mobile);
        Assert.True(Host.RunUntil(() => Session.Scene == "splash_copyright", 10));

        // the splash's own timer and the menu's own click timer
        Assert.True(Host.RunUntil(() => Session.Scene == "main_menu", 10));
        Host.Run(3f);
        Assert.Equal(5.4f, Camera.main.orthographicSize, 2);
        Assert.True(GameObject.Find("btn_new_game").GetComponent<BoxCollider2D>().enabled);

        Session.To_first_room();
        Vector3 start = root.player_script.transform.position;
        Vector3 target = new Vector3(6, -3, 0);
        Session.Tap(target);
        Host.Run(3f);
        // After 3 seconds the distance left must be under a quarter of the starting distance.
        Assert.True(Vector3.Distance(root.player_script.transform.position, target) < Vector3.Distance(start, target) / 4);
        Assert.Empty(Host.errors);
    }
}
