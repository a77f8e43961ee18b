/*
 * Adds each "sphere"-tagged object that hits this floor to ScoreCamHS.counter and destroys it, so
 * the third hit wins.
 */
using UnityEngine;

[System.Serializable]
public class ScoreFloorController : MonoBehaviour {
	
	public ScoreFloorController() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "sphere") {
			ScoreCamHS.counter++;
			Destroy(collision.gameObject);
		}
	}
	
}
