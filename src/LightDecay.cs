/*
 * Fades the attached Light by a fraction of its current intensity each frame, and destroys the
 * object once intensity drops below 0.05.
 */
using UnityEngine;

public class LightDecay : MonoBehaviour {
    public float lightTime;
    private float lightDecay;
    void Update () {
        if(GetComponent<Light>().intensity > 0.05)
        {
            lightDecay = GetComponent<Light>().intensity * (Time.deltaTime / lightTime);
            GetComponent<Light>().intensity -= lightDecay;
        }
        if(GetComponent<Light>().intensity < 0.05)
        {
            Destroy(this.gameObject);
        }
    }
}
