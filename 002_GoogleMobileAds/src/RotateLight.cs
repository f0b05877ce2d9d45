using UnityEngine;
using UnityEngine.UI;

public class RotateLight : MonoBehaviour {
    /*
    * When the Light Slider is used it tilts the light around its X axis.
    */
    private Slider slider;
    private float angle;
	// Use this for initialization
	void Start () {
        slider = GameObject.Find("Canvas/Light").GetComponent<Slider>();
	}
	
	public void RotateAround()
    {
        angle = slider.value;
        // Sets the slider value as the absolute X tilt in degrees and resets Y and Z to zero.
        this.transform.localEulerAngles = new Vector3(angle, 0, 0);
    }
}
