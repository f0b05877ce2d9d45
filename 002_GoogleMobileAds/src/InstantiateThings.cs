using UnityEngine;

/// <summary>
/// The showroom's "Holder": the cars on show, which DisableButton and MoveButton count.
/// </summary>
public class InstantiateThings : MonoBehaviour {
	public GameObject[] Things;
}
