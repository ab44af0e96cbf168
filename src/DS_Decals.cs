/*
 * Decals subclass whose one change is that the renderer it adds to a GameObject is
 * DS_DecalsMeshRenderer.
 */
using UnityEngine;
using Edelweiss.DecalSystem;


public class DS_Decals : Edelweiss.DecalSystem.Decals
{
    protected override Edelweiss.DecalSystem.DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
    {
        return a_GameObject.AddComponent<DS_DecalsMeshRenderer>();
    }
}
