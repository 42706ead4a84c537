// Stand-in for Unity's UI text (UnityEngine.UI.Text): it only keeps the text it is given.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
