// an actor that says a Talk_item's line and stops when the line ends
public interface Italkable
{
    void talk(string _text, string _anim);
    void stop_talk();
}
