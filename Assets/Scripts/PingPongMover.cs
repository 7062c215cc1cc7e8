/*
 * Moves the object endlessly between its start position and pointB, with each leg lasting speed
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PingPongMover : MonoBehaviour {
	
 public Vector3 pointB;
 public float speed;

 public IEnumerator Start() {
   Vector3 pointA = transform.position;
   while (true) {
    yield return StartCoroutine(MoveObject(transform, pointA, pointB, speed));
    yield return StartCoroutine(MoveObject(transform, pointB, pointA, speed));
}
}

 public IEnumerator MoveObject(Transform thisTransform,
 Vector3 startPos, Vector3 endPos, float time) {
   var i = 0.0f;
   // speed is a duration: speed 2 gives rate 0.5, so i reaches 1 after about 2 seconds, and Lerp
   // clamps any overshoot to endPos.
   var rate = 1.0f / time;
   while (i < 1.0f) {
    i += Time.deltaTime * rate;
    thisTransform.position = Vector3.Lerp(startPos, endPos, i);
    yield return null;
}
}
}
