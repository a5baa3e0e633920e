// Stand-in for iTween, a third-party Unity script (not iTween itself): Hash and ShakePosition only.
// A shake offsets the object at random within its "x"/"y" amounts every frame for "time" seconds,
// then puts it back.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 origin;
	float x;
	float y;
	float left;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	/// <summary>
	/// A shake while one runs goes on from the same resting place.
	/// </summary>
	public static void ShakePosition (GameObject target, Hashtable args) {
		iTween shake = target.GetComponent<iTween> ();
		if (shake == null) {
			shake = target.AddComponent<iTween> ();
		}
		if (shake.left <= 0) {
			shake.origin = target.transform.position;
		}
		shake.x = (float)args ["x"];
		shake.y = (float)args ["y"];
		shake.left = (float)args ["time"];
	}

	void Update () {
		if (left <= 0) {
			return;
		}
		left -= Time.deltaTime;
		transform.position = left > 0 ? origin + new Vector3 (Random.Range (-x, x), Random.Range (-y, y)) : origin;
	}
}
