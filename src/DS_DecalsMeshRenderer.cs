/*
 * Subclass of the decal system's mesh renderer; it adds no members.
 */
using UnityEngine;
using Edelweiss.DecalSystem;


public class DS_DecalsMeshRenderer : Edelweiss.DecalSystem.DecalsMeshRenderer
{
}
