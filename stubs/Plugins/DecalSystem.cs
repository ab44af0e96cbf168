// Stand-in for the Edelweiss decal system plug-in (a renderer plug-in, not rebuilt): its component types,
// and the call through which the decal system makes the renderer object of a new decals mesh.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
	public class DecalProjectorComponent : MonoBehaviour { }

	public class DecalProjectorGroup : MonoBehaviour { }

	public class DecalsMeshRenderer : MonoBehaviour { }

	public class SkinnedDecalProjectorComponent : MonoBehaviour { }

	public class SkinnedDecalProjectorGroup : MonoBehaviour { }

	public class SkinnedDecalsMeshRenderer : MonoBehaviour { }

	public class Decals : MonoBehaviour
	{
		// Makes a child object for a new decals mesh and lets the subclass attach the renderer.
		public DecalsMeshRenderer AddDecalsMeshRenderer()
		{
			GameObject child = new GameObject("Decals Mesh Renderer");
			child.transform.parent = transform;
			return AddDecalsMeshRendererComponentToGameObject(child);
		}

		protected virtual DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			return a_GameObject.AddComponent<DecalsMeshRenderer>();
		}
	}

	public class SkinnedDecals : MonoBehaviour
	{
		// Makes a child object for a new skinned decals mesh and lets the subclass attach the renderer.
		public SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRenderer()
		{
			GameObject child = new GameObject("Skinned Decals Mesh Renderer");
			child.transform.parent = transform;
			return AddSkinnedDecalsMeshRendererComponentToGameObject(child);
		}

		protected virtual SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			return a_GameObject.AddComponent<SkinnedDecalsMeshRenderer>();
		}
	}
}
