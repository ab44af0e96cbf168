/*
 * SkinnedDecals subclass whose one change is that the renderer it adds to a GameObject is
 * DS_SkinnedDecalsMeshRenderer.
 */
using UnityEngine;
using Edelweiss.DecalSystem;


public class DS_SkinnedDecals : Edelweiss.DecalSystem.SkinnedDecals
{
    protected override Edelweiss.DecalSystem.SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
    {
        return a_GameObject.AddComponent<DS_SkinnedDecalsMeshRenderer>();
    }
}
