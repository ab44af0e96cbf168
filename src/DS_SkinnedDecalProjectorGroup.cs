/*
 * Subclass of the decal system's skinned projector group; it adds no members.
 */
using UnityEngine;
using Edelweiss.DecalSystem;


public class DS_SkinnedDecalProjectorGroup : Edelweiss.DecalSystem.SkinnedDecalProjectorGroup
{
}
