/*
 * Slides the cannon along x from the horizontal axis or the shift keys, then clamps x to the
 * visible screen with a 30-unit inset on the left and 10 on the right.
 */
using UnityEngine;

[System.Serializable]
public class CannonControllerHS : MonoBehaviour {
	public int moveSpeed;
	private float leftmargin;
	private float rightmargin;
	
	public CannonControllerHS() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		var movement = 1000 * Input.GetAxis("Horizontal") * Time.deltaTime;
			if (Input.GetKey(KeyCode.LeftShift)) {
				movement = -1000 * Time.deltaTime;
			}
			// Checked after LeftShift, so RightShift wins when both are held.
			if (Input.GetKey(KeyCode.RightShift)) {
				movement = 1000 * Time.deltaTime;
			}
			// movement already holds deltaTime and is multiplied by it again, so at 60 fps full
			// input moves about 1000/3600 ≈ 0.28 units per frame.
			transform.Translate(Vector3.right * movement * Time.deltaTime);
			
		var position = transform.position.x;
		
		// The bounds are recomputed every frame, so they follow the camera.
		leftmargin = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		rightmargin = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;
		if (!(position > leftmargin + 30)) {
			var vec = transform.position;
			vec.x = leftmargin + 30;
			transform.position = vec;
		}
		if (!(position < rightmargin - 10)) {
			var vec2 = transform.position;
			vec2.x = rightmargin - 10;
			transform.position = vec2;
			
		}

	}

}
