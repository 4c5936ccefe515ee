/*
 * Walks the object round a loop of three waypoints, a then b then c and back to a, but only on
 * frames when wolfscript.ismove is true. Each frame it turns toward the current waypoint, steps
 * toward it at speed units per second, then checks whether it has arrived and, if so, switches to
 * the next waypoint.
 */
using UnityEngine;

[System.Serializable]
public class flyingscript : MonoBehaviour {
	public GameObject pointa;
	public GameObject pointb;
	public GameObject pointc;
	/// <summary>
	/// The flags are tested in the order pA, pB, pC, so the first true one is the target. Start
	/// sets pA, so the loop begins at point a.
	/// </summary>
	public bool pA = true;
	public bool pB;
	public bool pC;
	
	public int speed = 10;
	
	// Use this for initialization
	void Start () {
		pA = true;
		
	}
	
	// Update is called once per frame
	void Update () {
	if(wolfscript.ismove)
	{
		animation.Play("walk");
		
		if(pA)
		{
				Vector3 direction = pointa.transform.position - transform.position; 
				Quaternion rotation = Quaternion.LookRotation(direction, Vector3.up);
            	// The turn covers Time.deltaTime * 2 of the remaining angle each frame, about 0.04
            	// at 50 fps, so turning slows as the facing nears the target.
            	transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2.0f); 
			transform.position = Vector3.MoveTowards(transform.position,pointa.transform.position,Time.deltaTime*speed);
		}
		else if(pB)
		{
			Vector3 direction = pointb.transform.position - transform.position; 
				Quaternion rotation = Quaternion.LookRotation(direction, Vector3.up);
            	transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2.0f); 
			transform.position = Vector3.MoveTowards(transform.position,pointb.transform.position,Time.deltaTime*speed);
		}
		else if(pC)
		{
			Vector3 direction = pointc.transform.position - transform.position; 
				Quaternion rotation = Quaternion.LookRotation(direction, Vector3.up);
            	transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2.0f); 
			transform.position = Vector3.MoveTowards(transform.position,pointc.transform.position,Time.deltaTime*speed);
		}		
		
		// Arrival ignores height: it is a 6 by 6 box on x and z around the point. If the boxes of
		// two points overlap, the later test in this frame wins.
		if(transform.position.x<=pointa.transform.position.x+3)
		if(transform.position.x>=pointa.transform.position.x-3)
		if(transform.position.z<=pointa.transform.position.z+3)
		if(transform.position.z>=pointa.transform.position.z-3)
		{
			 pB = true;
			 pA = false;
			 pC= false;
		}	
		
		if(transform.position.x<=pointb.transform.position.x+3)
	if(transform.position.x>=pointb.transform.position.x-3)
		if(transform.position.z<=pointb.transform.position.z+3)
		if(transform.position.z>=pointb.transform.position.z-3)
		{
			 pB = false;
			 pA = false;
			 pC= true;
		}
		
			if(transform.position.x<=pointc.transform.position.x+3)
	if(transform.position.x>=pointc.transform.position.x-3)
		if(transform.position.z<=pointc.transform.position.z+3)
		if(transform.position.z>=pointc.transform.position.z-3)
		{
			 pB = false;
			 pA = true;
			 pC= false;
		}
	}
		
		
		
	}
}
