// Stand-in for Unity's UI package: of Text, only the text and colour that the script sets. It draws
// nothing and leaves out fonts, layout and every other UI element.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }
}
