/*
 * Rocks a logo back and forth with physics torque in an endless two-second cycle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_LogoX : MonoBehaviour {
	public float rotateSpped;

	RectTransform rt;
	Rigidbody2D rb;
	bool isForced;
	float cnt;

	// Use this for initialization
	void Start () {
		rt = GetComponent <RectTransform> ();
		rb = GetComponent <Rigidbody2D> ();
		StartCoroutine (Rotation ());
	}
	
	// Update is called once per frame
	void Update () {
		if (isForced) {
			rb.AddTorque (-rotateSpped * 0.5f, ForceMode2D.Force);
		}
	}
	/// <summary>
	/// Each loop kicks with an impulse, after one second may stop the spin, and after another
	/// second turns on a half-strength opposing torque that Update applies each frame until the
	/// next check.
	/// </summary>
	IEnumerator Rotation() {
		while (true) {
			rb.AddTorque (rotateSpped, ForceMode2D.Impulse);
			yield return new WaitForSeconds (1.0f);
			// rotation is a Quaternion, so z here is a quaternion component, not an angle in
			// degrees.
			if (rt.rotation.z < 1f && rt.rotation.z > -1f) {
				Debug.Log (rt.localRotation.z);
				isForced = false;
				rb.angularVelocity = 0.0f;
			}
			yield return new WaitForSeconds (1.0f);
			isForced = true;
		}
	}
}
