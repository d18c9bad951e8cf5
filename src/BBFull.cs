/*
 * Turns this object to face a camera every frame and spins it about its facing axis by _RotSpeed
 * degrees per second; if no camera is assigned, Start picks one named MainCamera, and with none
 * found the object stays still.
 */
using UnityEngine;

public class BBFull : MonoBehaviour {
	
	public Camera _Camera;
	public float _Rot;
	public float _RotSpeed;
	
	bool animPlayed = false;
	
	
	// Use this for initialization
	void Start () {
		if (null == _Camera)
		{
			Camera[] cameras = FindObjectsOfType(typeof(Camera)) as Camera[];
			
			for (int i = 0 ; i < cameras.Length ; i++)
			{
				if (cameras[i].name.Equals("MainCamera"))
				{
					_Camera = cameras[i];
				}//if
			}//for
		}//if
		
		if(null != _Camera) {
			Quaternion adjustAngle = Quaternion.Euler(0, _Rot, 0);
			transform.LookAt(_Camera.transform.position);
			transform.rotation = transform.rotation * adjustAngle;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (null != _Camera)
		{
			float delta = Time.deltaTime;
			_Rot += delta * _RotSpeed;
			
			// The growing _Rot is applied around local Z after LookAt, so it rolls the object in
			// place while it keeps facing the camera.
			Quaternion adjustAngle = Quaternion.Euler(0, 0, _Rot);
			transform.LookAt(_Camera.transform.position);
			transform.rotation = transform.rotation * adjustAngle;
		}//if
	}
	
	
}
