/*
 * Adds each "sphere"-tagged object that hits this floor to ScoreCamMS.counter and destroys it, so
 * the third hit wins.
 */
using UnityEngine;

[System.Serializable]
public class ScoreFloorControllerMS : MonoBehaviour {
	
	public ScoreFloorControllerMS() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "sphere") {
			ScoreCamMS.counter++;
			Destroy(collision.gameObject);
		}
	}
	
}
