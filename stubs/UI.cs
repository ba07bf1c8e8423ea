// Stand-in for the Unity engine: the UI components that the game's scripts fill. Nothing is drawn;
// a reader of the fields sees what the screen would show.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }
}
