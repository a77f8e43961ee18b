/*
 * Every 0.17 s moves the hoop between y = -9 and y = 1, reversing at each bound. It also sets the
 * objects tagged "wall", "ceiling" and "sf" to floormaterial[1] while moving down and to
 * floormaterial[0] while moving up, so floormaterial needs two entries.
 */
using UnityEngine;

[System.Serializable]
public class HoopControllerES : MonoBehaviour {

	private float topmargin;
	private float bottommargin;
	private bool hitmargintop;
	private bool hitmarginbottom;	
	public Material[] floormaterial;
	
	public HoopControllerES() {
	}
	
	public virtual void Start () {
	    // moveHoop is called by name with no first delay, so renaming it stops the movement.
	    InvokeRepeating("moveHoop", 0,.17f);
	}
	
	public virtual void Update () {
	}
	
	public virtual  void moveHoop (){
		var currentpos = transform.position.y;
		
		topmargin = 1;
		bottommargin = -9;
		// The flags keep the direction between calls, and both start false, so nothing moves until
		// the hoop is at or past a bound.
		if (!(currentpos < topmargin)) {
			hitmargintop = true;
			hitmarginbottom = false;
		}
		if (!(currentpos > bottommargin)) {
			hitmargintop = false;
			hitmarginbottom = true;
		}
		if (hitmargintop) {
			GameObject.FindGameObjectWithTag("wall").renderer.material = floormaterial[1];
			GameObject.FindGameObjectWithTag("ceiling").renderer.material = floormaterial[1];
			GameObject.FindGameObjectWithTag("sf").renderer.material = floormaterial[1];
			// Each step is 5 × the current frame's deltaTime, about 0.083 units at 60 fps.
			transform.Translate(Vector3.down * 5 * Time.deltaTime);
		}
		if (hitmarginbottom) {
			GameObject.FindGameObjectWithTag("wall").renderer.material = floormaterial[0];
			GameObject.FindGameObjectWithTag("ceiling").renderer.material = floormaterial[0];
			GameObject.FindGameObjectWithTag("sf").renderer.material = floormaterial[0];
			transform.Translate(Vector3.up * 5 * Time.deltaTime);
		}

	}

}
