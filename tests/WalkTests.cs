using UnityEngine;
using Xunit;

public class WalkTests
{
    [Fact]
    public void look_at_a_hotspot_says_its_lines_in_order_and_gives_input_back()
    {
        Game.Start();
        Game.To_first_room();
        Interactable_object chest = null;
        Game.Go_to_room("test_room", r =>
        {
            chest = Scenes.hotspot<Interactable_object>("chest", new Vector3(5, 1, 0), new Vector2(2, 2));
            chest.look_dialog = new[] { "cant_grab", "cant_look" };
        });
        Game.Verb(chest, "look");
        Assert.Equal(new[] { "I can't pick that up.", "Nothing special." }, Game.Lines());
        Assert.Empty(Host.errors);
    }
}
