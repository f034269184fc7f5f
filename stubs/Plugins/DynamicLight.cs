// Stand-in for the DynamicLight plugin: a 2D light that holds its material and radius (nothing is drawn).
using UnityEngine;

public class DynamicLight : MonoBehaviour
{
	public Material lightMaterial;
	public float lightRadius;
}
