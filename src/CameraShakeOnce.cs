using UnityEngine;
using System.Collections;

public class CameraShakeOnce : MonoBehaviour
{
    private Coroutine shakeCoroutine;
    private Vector3 originalPos;

    public void Shake(float power = 0.25f, float duration = 0.15f)
    {
        // Stopping a running shake before starting another keeps only one coroutine writing the
        // position; y goes back to where the stopped one started, so the new one starts from there.
        if (shakeCoroutine != null)
        {
            StopCoroutine(shakeCoroutine);
            transform.localPosition = new Vector3(transform.localPosition.x, originalPos.y, transform.localPosition.z);
        }
        shakeCoroutine = StartCoroutine(ShakeCoroutine(power, duration));
    }

    private IEnumerator ShakeCoroutine(float power, float duration)
    {
        float elapsed = 0f;
        originalPos = transform.localPosition;
        Vector3 Vec3Wrk = new Vector3();

        while (elapsed < duration)
        {
            Vec3Wrk = transform.localPosition;
            // The falloff runs from 1 at the start towards 0 at the end; at elapsed 0.075 of 0.15
            // the offset is halved.
            float shakeAmount = 1f - (elapsed / duration);
            float offsetY = Random.Range(-1f, 1f) * power * shakeAmount;
            float offsetX = Random.Range(-1f, 1f) * power * shakeAmount;
            transform.localPosition = new Vector3(Vec3Wrk.x, originalPos.y + offsetY, Vec3Wrk.z);
            elapsed += Time.deltaTime;
            yield return null;
        }

        // Puts y back to where it was when this shake started.
        transform.localPosition = new Vector3(Vec3Wrk.x, originalPos.y, Vec3Wrk.z);
        shakeCoroutine = null;
    }
}
