// Stand-in for the Unity engine: a material's colour and texture offset.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;

        public Material()
        {
            name = "Material";
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTextureOffset = source.mainTextureOffset;
        }
    }
}
