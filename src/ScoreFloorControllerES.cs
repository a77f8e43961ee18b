/*
 * Adds each "sphere"-tagged object that hits this floor to ScoreCamES.counter and destroys it, so
 * the third hit wins.
 */
using UnityEngine;

[System.Serializable]
public class ScoreFloorControllerES : MonoBehaviour {

	public ScoreFloorControllerES() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "sphere") {
			ScoreCamES.counter++;
			Destroy(collision.gameObject);
		}
	}

}
