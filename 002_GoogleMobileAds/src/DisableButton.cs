using UnityEngine;

public class DisableButton : MonoBehaviour {
    /*
     * Used by the Demo Scene to prevent people from breaking the car by driving it off the platform.
     * Its disables the button when there is only one car left.
     */
    private GameObject Holder;
    void Awake()
    {
       
		
		
        // Needs an object named "Holder" with InstantiateThings. Without one, this line throws.
        Holder = GameObject.Find("Holder");
        if (Holder.GetComponent<InstantiateThings>().Things.Length == 1)
		
		{
            this.gameObject.SetActive(false);


        }
    }
}
