using UnityEngine;

public class MoveButton : MonoBehaviour {
    /*
    * When there is only one car left this script moves the position of the button 
    * so it does not obstruct the floating island. 
    */
    private GameObject Holder;

	// Use this for initialization
	void Start () {
        Holder = GameObject.Find("Holder");
        if (Holder != null && Holder.GetComponent<InstantiateThings>().Things.Length == 1)
        {
            // With a single entry, moves the button to (-100, 50) from its anchor. A missing
            // Holder leaves it in place.
            this.GetComponent<RectTransform>().anchoredPosition = new Vector3(-100, 50, 0);
        }


	}
	

}
