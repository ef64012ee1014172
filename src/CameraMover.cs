/*
 * Moves the camera up as the stack grows. Each frame it eases its height toward targetY, which
 * CollisionHandler raises on landings, and while cameraOut is set it widens the view to fit the
 * boxes on the current platform. It also sets the background color for each level.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour {
	public float targetY;
	public static CameraMover instance;
	public bool cameraOut;

	void Awake()
	{
	instance=this;
	}

	void Update () 
	{
		Vector3 pos = transform.position;
		// Closes about 2*deltaTime of the gap each frame, so the camera slows as it nears the
		// target.
		pos.y = Mathf.Lerp(transform.position.y, targetY, 2f * Time.deltaTime);
		transform.position = pos;

		if(cameraOut)
		{
			if(pos.y>1f)
			{
				// For example, 10 boxes give a target orthographic size of 9 + 5 = 14.
				float count=BoxLauncher.instance.platform[BoxLauncher.instance.gameLevel-1].transform.childCount-1;
				GetComponent<Camera>().orthographicSize=Mathf.Lerp(GetComponent<Camera>().orthographicSize,count+5f,2f*Time.deltaTime);
			}
		
		}
		else
		{
		}
	}

	/// <summary>
	/// Sets only the background color, for levels 1 to 3; other values leave it unchanged.
	/// </summary>
	public void CameraZoomOut(int level)
	{
		//This method is to  change background color level wise
		switch(level)
		{
		case 1:
			GetComponent<Camera>().backgroundColor= new Color32(188,247,255,255);
			break;
		case 2:
			GetComponent<Camera>().backgroundColor= new Color32(252,190,88,255);
			break;
		case 3:
			GetComponent<Camera>().backgroundColor= new Color32(2,28,51,255);
			break;
		}
	}
}
