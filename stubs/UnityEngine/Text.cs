// Stand-in for the Unity engine: a text on screen.
namespace UnityEngine.UI;

public class Text : Component { public string text; }
