// Stand-in for the Unity engine: a renderer. Reading material gives it its own copy of the shared
// material first, as in Unity.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_material;

        public bool enabled = true;
        public Material sharedMaterial;

        public Material material
        {
            get
            {
                if (m_material == null)
                {
                    m_material = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
                    sharedMaterial = m_material;
                }
                return m_material;
            }
        }
    }
}
