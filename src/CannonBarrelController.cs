/*
 * Turns the barrel about its z axis from the vertical input axis and shows the rounded-up z angle
 * in a red label.
 */
using UnityEngine;

[System.Serializable]
public class CannonBarrelController : MonoBehaviour {
	public int rotationSpeed;
	public int angle;
	
	public CannonBarrelController() {
	}
	
	public virtual void Start () {
	}

	public virtual void Update () {
		// Degrees per frame are input × rotationSpeed × 150 × deltaTime, and Vector3.back makes
		// positive input turn toward negative z.
		transform.Rotate(Vector3.back * Input.GetAxis("Vertical") * rotationSpeed * Time.deltaTime * 150);
	}
	
	public virtual void OnGUI (){
		GUI.color = Color.red;
		// eulerAngles.z runs from 0 to 360, so a tilt of -10 degrees shows as 350.
		angle = Mathf.CeilToInt(transform.eulerAngles.z);
		GUI.Label(new Rect(800,20,200,50), "Angle: " + angle);
	}
		
}
