/*
 * Shakes the camera while shakeDuration is positive; attackScript sets that field. Each frame it
 * jitters the local position around the spot saved on enable and counts the time down. At zero it
 * snaps back to that spot.
 */
using UnityEngine;
using UnityEngine.UI;

    public class cameraShake : MonoBehaviour
    {
    public Transform camTransform;
    public float shakeDuration = 0f;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    Vector3 originalPos;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            // The offset always stays within shakeAmount (0.7 by default) of originalPos.
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
