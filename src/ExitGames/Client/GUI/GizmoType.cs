/*
 * Four gizmo shapes, each in wire and solid form; WireSphere is 0, so an unset field holds it.
 */
using UnityEngine;


namespace ExitGames.Client.GUI
{
	public enum GizmoType
	{
		WireSphere, Sphere, WireCube, Cube
	}
}
