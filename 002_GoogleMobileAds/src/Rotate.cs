using UnityEngine;

public class Rotate : MonoBehaviour {
    /*
    * When in the scene it will rotate the Float.
    */
    void Update()
    {
        // Turns 30 degrees per second whatever the frame rate, so one full turn takes 12 seconds.
        transform.Rotate(0,30 * Time.deltaTime,0);
    }
}
