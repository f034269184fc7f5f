/*
 * Declares a property attribute for sorting-layer fields and a component that is listed in the Add
 * Component menu under UnityToolbag.
 */
using UnityEngine;

namespace UnityToolbag
{
	public class SortingLayerAttribute : PropertyAttribute
	{
	}

	[AddComponentMenu("UnityToolbag/Sorting Layer Exposed")]
	public class SortingLayerExposed : MonoBehaviour
	{
	}
}
