/*
 * At start, moves each EdgeCollider2D under the tile map's render data onto a new child with a
 * PolygonCollider2D that copies its points and layer, then destroys the edge collider.
 */
using UnityEngine;
using Assets.RensaTor.Utils;

[RequireComponent(typeof(tk2dTileMap))]
public class ConvertCollidersForPolyNav : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		var edgeCols = GetComponent<tk2dTileMap>().renderData.GetComponentsInChildren<EdgeCollider2D>();

		edgeCols.Each(edgeCollider => {

			var parent = edgeCollider.gameObject;

			var child = new GameObject();

			child.transform.parent = parent.transform;
			child.layer = child.transform.parent.gameObject.layer;
			child.transform.localPosition = Vector3.zero;

			var poly = child.AddComponent<PolygonCollider2D>();

			poly.points = edgeCollider.points;

			DestroyImmediate(edgeCollider);
		});

	}
}
