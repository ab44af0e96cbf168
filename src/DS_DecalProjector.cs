/*
 * Subclass of the decal system's projector component; it adds no members.
 */
using UnityEngine;
using Edelweiss.DecalSystem;


public class DS_DecalProjector : Edelweiss.DecalSystem.DecalProjectorComponent
{
}
