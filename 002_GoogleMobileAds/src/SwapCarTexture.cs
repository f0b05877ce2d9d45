using UnityEngine;
using UnityEngine.UI;

public class SwapCarTexture : MonoBehaviour {
    /*
    * Allows you to change the color of the car and readjust the cars texture if you chose to do so.
    */
    public Texture2D[] textures;
    private GameObject materialLocation;
    // Use this for initialization
    private Material mat;
    private int counter;
	void Start () {
        materialLocation = GameObject.Find("MainMesh");
        // Renderer.material gives this renderer its own material copy, so other objects keep their
        // texture.
        mat = materialLocation.GetComponent<Renderer>().material;

        //changes the texture to one that you have in the unity editor.
        mat.mainTexture = textures[counter];


    }

	public void SwapTexture()
    {
        // Cycles through the textures and wraps to the start. With 3 textures, counter runs 0, 1,
        // 2, 0.
        if (counter < textures.Length - 1)
        {
            counter += 1;
        }
        else
        {
            counter = 0;
        }
		mat.mainTexture = textures[counter];


		
	}
}
