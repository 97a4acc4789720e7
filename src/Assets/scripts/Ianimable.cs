// marks a character driven by an animator
public interface Ianimable
{
}
