/*
 * Aims this object at the mouse on start and on each left click; a click also spawns gre at its
 * spawn point with the new rotation.
 */
using UnityEngine;

public class RotateTest : MonoBehaviour {
	
	public Transform target;
	public GameObject gre, greSpawnPoint;
	
	// Use this for initialization
	void Start () {		
		Vector3 v3Camera = new Vector3(0f,0f,-1f);
        Vector3 MousePos = Input.mousePosition;
        MousePos.z = this.transform.position.z;
        Vector3 point = Camera.main.ScreenToWorldPoint(MousePos);
		this.transform.LookAt( point, v3Camera );	
		// Keeps only the z angle, mirrored about 180, so the object stays flat in the 2D plane; a
		// z of 30 after LookAt becomes 150.
		this.transform.eulerAngles = new Vector3(0,0,-this.transform.eulerAngles.z + 180);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0)){
			Vector3 v3Camera = new Vector3(0f,0f,-1f);
	        Vector3 MousePos = Input.mousePosition;
	        MousePos.z = this.transform.position.z;
	        Vector3 point = Camera.main.ScreenToWorldPoint(MousePos);
			this.transform.LookAt( point, v3Camera );
			this.transform.eulerAngles = new Vector3(0,0,-this.transform.eulerAngles.z + 180);
			
			Instantiate(gre, greSpawnPoint.transform.position, this.transform.rotation);
		}
		
	}
}
