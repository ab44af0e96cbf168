/*
 * Subclass of the decal system's skinned projector component; it adds no members.
 */
using UnityEngine;
using Edelweiss.DecalSystem;


public class DS_SkinnedDecalProjector : Edelweiss.DecalSystem.SkinnedDecalProjectorComponent
{
}
