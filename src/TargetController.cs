/*
 * When hit by a "sphere"-tagged object, switches its own material to bulletmaterial[1] and
 * destroys one object tagged "block".
 */
using UnityEngine;

[System.Serializable]
public class TargetController : MonoBehaviour {

	public Material[] bulletmaterial;
	
	public TargetController() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "sphere") {
			gameObject.renderer.material = bulletmaterial[1];
			// FindGameObjectWithTag returns a single object, so each hit removes at most one
			// block.
			Destroy(GameObject.FindGameObjectWithTag("block"));
		}
	}
	
	
}
