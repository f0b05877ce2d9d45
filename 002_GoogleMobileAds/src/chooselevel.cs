using UnityEngine;

/// <summary>
/// Holds no logic.
/// </summary>
public class chooselevel : MonoBehaviour {

	public void Start () {}
	
	// Update is called once per frame
	void Update () {}
}
