/*
 * Draws this particle system in the Foreground sorting layer at order 2.
 */
using UnityEngine;

public class ParticleSortLayerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		particleSystem.renderer.sortingLayerName = "Foreground";
		particleSystem.renderer.sortingOrder = 2;
	}
}
