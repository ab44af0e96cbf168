/*
 * Subclass of the decal system's skinned mesh renderer; it adds no members.
 */
using UnityEngine;
using Edelweiss.DecalSystem;


public class DS_SkinnedDecalsMeshRenderer : Edelweiss.DecalSystem.SkinnedDecalsMeshRenderer
{
}
