/*
 * Subclass of the decal system's projector group; it adds no members.
 */
using UnityEngine;
using Edelweiss.DecalSystem;


public class DS_DecalProjectorGroup : Edelweiss.DecalSystem.DecalProjectorGroup
{
}
