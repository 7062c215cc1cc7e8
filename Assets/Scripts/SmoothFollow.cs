/*
 * Each frame, places a camera a fixed distance behind its target, easing toward the target's
 * heading and height, and rolls it toward Airplane.accCamOffset.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;

	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public void LateUpdate() {
		if(!target)
				return;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float accCamOffset = Airplane.accCamOffset;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		float currentAngleZ = transform.eulerAngles.z;

		// Each factor is damping times frame time: with rotationDamping 3 at 60 fps, a frame
		// closes 5% of the gap.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentAngleZ = Mathf.LerpAngle(currentAngleZ, accCamOffset, rotationDamping * Time.deltaTime);

		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		// Only y is replaced, so height lags by heightDamping while x and z stay exactly distance
		// behind.
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

		transform.LookAt(target);
		// The roll comes after LookAt, which would otherwise overwrite it.
		transform.Rotate(0, 0, currentAngleZ);
	}
}
