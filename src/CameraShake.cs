using UnityEngine;

public class CameraShake : MonoBehaviour 
{
	
	Vector3 originPosition;
	Quaternion originRotation;
	float shake_decay ;
	float shake_intensity ;
	bool shaking;
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey(KeyCode.I)){
			Shake();
		}
		if (shake_intensity > 0){
			// At the starting 0.1 intensity, the offset reaches at most 1 unit.
			transform.localPosition = originPosition + Random.insideUnitSphere * shake_intensity * 10;
			this.transform.GetComponent<Camera>().orthographicSize =1-Random.Range(0f,1f)*shake_intensity * 0.3f;
			shake_intensity -= shake_decay;
		} 
		
		// Restores the saved origin once the shake ends.
		if (shaking && shake_intensity <= 0){
			transform.localPosition = originPosition;
			transform.rotation = originRotation;
			shaking = false;
      	}
		
	}
	
	public void Shake ()
	{
		this.transform.GetComponent<Camera>().orthographicSize =1;
		originPosition = transform.localPosition;
    	originRotation = transform.rotation;
    	// This 0.1 intensity falls by 0.005 per frame, so it lasts about 20 frames.
    	shake_intensity = 0.1f;
    	shake_decay = 0.005f;
    	shaking = true;
	}
}
