using UnityEngine;

/// <summary>
/// Jolts the camera about its place while shakeDuration lasts. BoxLauncher enables it on each
/// landing and disables it again. Each jolt is taken back before the next, so CameraMover's rise
/// is kept.
/// </summary>
public class CameraShake : MonoBehaviour {
	public float shakeDuration;
	float shakeAmount=0.1f;
	Vector3 jolt;

	void Update()
	{
		transform.localPosition-=jolt;
		jolt=new Vector3(0f,0f,0f);
		if(shakeDuration>0)
		{
			jolt=new Vector3(Random.Range(-shakeAmount,shakeAmount),Random.Range(-shakeAmount,shakeAmount),0f);
			transform.localPosition+=jolt;
			shakeDuration-=Time.deltaTime;
		}
	}

	void OnDisable()
	{
		transform.localPosition-=jolt;
		jolt=new Vector3(0f,0f,0f);
	}
}
