/*
 * Three seconds after start, spawns a copy of the bullet prefab at the gun muzzle, aims it at the
 * heroine's chest and activates it.
 */
using UnityEngine;
using System.Collections;

public class scene4 : MonoBehaviour {
	public	GameObject bullet;
	public GameObject bullet0;
	public Transform GunMuzzle;
	public Transform heroinechest;
	void Start(){
		
		StartCoroutine (firebullet ());

		
	}
	IEnumerator firebullet()
	{
		yield return new WaitForSeconds (3);
		bullet0 = Instantiate (bullet,GunMuzzle.position, Quaternion.identity) as GameObject;
		bullet0.transform.LookAt (heroinechest);
		bullet0.active = true;
	}

	void Update(){

	}
}
