/*
 * Destroys the bullet when it hits an object tagged "floor" or when it stops being visible to
 * every camera.
 */
using UnityEngine;

[System.Serializable]
public class BulletController : MonoBehaviour {
	
	public BulletController() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "floor") Destroy(transform.gameObject);
	}
	
	public virtual void OnBecameInvisible (){
	    Destroy(transform.gameObject);
	}
	
}
