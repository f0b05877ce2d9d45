using UnityEngine;
using UnityEngine.UI;

public class RotateCar : MonoBehaviour {
    /*
    * When the Rotation Slider is used it rotates the main car platform.
    */
    private Slider slider;
    private float angle;
	// Use this for initialization
	void Start () {
        slider = GameObject.Find("Canvas/CarRotation").GetComponent<Slider>();
	}
	
	public void RotateAround()
    {
        angle = slider.value;
        // Sets the slider value as the absolute Y angle in degrees and resets X and Z to zero.
        this.transform.localEulerAngles = new Vector3(0, angle, 0);
    }
}
