/*
 * Each frame after updates, the camera either circles the target sideways or follows it from
 * behind at a set distance and damped height, always facing it. It can also fade a UI image, and
 * it hides a canvas when the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AnimationCameraController : MonoBehaviour {

    /* Object to follow ************************************************/
    public Transform targets;
    public float rotationDamping;
    public float heightDamping;
    public float height;
    public float Distance;

    public GameObject canvas;
    public Image imageForFade;

    public bool isRotate;
    public float speed;

    void Start(){}

    void LateUpdate() {
        if (!targets)
            return;

        if (isRotate == true) {
            // Moving left in local space and then re-aiming at the target circles it at speed
            // units per second.
            transform.Translate(Vector3.left * Time.deltaTime * speed);
            transform.LookAt(targets);
        } else {
            float currentHeight = transform.position.y;
            float currentRotationAngle = transform.eulerAngles.y;

            float wantedHeight = targets.position.y + height;
            float wantedRotationAngle = targets.eulerAngles.y;

            // Damping times deltaTime is the lerp fraction, so damping 2 at 60 fps closes about 3%
            // of the gap each frame.
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
            // LerpAngle takes the short way around, so going from 350 to 10 degrees turns 20
            // degrees, not 340.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
            transform.position = targets.position;
            transform.position -= currentRotation * Vector3.forward * Distance;
            // Only y is replaced, so the horizontal offset follows the damped yaw while the height
            // lags on its own.
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
            transform.LookAt(targets);
        }
    }

    public void CameraFade(float alpha) {
        // The fade always takes five seconds, whatever alpha is passed.
        imageForFade.DOFade(alpha, 5.0f);
    }

    void OnDisable() {
        canvas.SetActive(false);
    }
}
