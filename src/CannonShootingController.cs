/*
 * Charges a force while space is held, then on release spawns a cannonBall copy at the cannon's
 * pose and pushes it along its local up axis. The charge is shown on screen.
 */
using UnityEngine;

[System.Serializable]
public class CannonShootingController : MonoBehaviour {
	
	public Rigidbody cannonBall;
	
	public float amountOfForce;
	
	public CannonShootingController() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void OnGUI (){
		GUI.color = Color.red;
		GUI.Label(new Rect(800,50,200,80), "F: " + amountOfForce);
	}
	
	public virtual void Update () {
		if (Input.GetKey("space")) {
			// Charge grows by one per second, so 1.5 s held gives a force of 1500.
			amountOfForce += Time.deltaTime;
		} else if (Input.GetKeyUp("space")) {
			Rigidbody tempcannonBall = (Rigidbody) Instantiate(cannonBall, transform.position, transform.rotation);
			
			tempcannonBall.AddRelativeForce(Vector3.up * (amountOfForce * 1000));
		} else {
			// The reset comes the frame after release, because the release frame takes the
			// GetKeyUp branch.
			amountOfForce = 0;
		}
	}

}
