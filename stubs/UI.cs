// Stand-in for Unity's UI module (UnityEngine.UI), written for this project: the image and grid
// layout that the scripts touch, as state.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class GridLayoutGroup : Behaviour
    {
    }
}

// Stand-in for Unity's scene manager namespace: the scripts import it and call nothing in it. A
// namespace only exists in an assembly through a type, hence the empty one.
namespace UnityEngine.SceneManagement
{
    internal static class Namespace
    {
    }
}

// Stand-in for the A* Pathfinding Project's namespace: the scripts import it and call nothing in it.
namespace Pathfinding
{
    internal static class Namespace
    {
    }
}
