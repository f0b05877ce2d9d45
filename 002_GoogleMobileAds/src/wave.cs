using UnityEngine;

public class wave : MonoBehaviour {
		public Collider WaveCollider;
	// Use this for initialization
	void Start () {
		// Forces the collider on at start, whatever its saved state.
		WaveCollider.enabled = true;
	}
}
