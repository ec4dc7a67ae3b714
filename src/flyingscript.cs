/*
 * Flies an object in a loop between three scene objects found by name, going from A to B to C and
 * back to A. Each frame it turns smoothly toward the current point and moves straight at it at
 * speed units per second. The flags pA, pB and pC choose the current point and switch once the
 * object is within 3 units of a point on x and z.
 */
using UnityEngine;

[System.Serializable]
public class flyingscript : MonoBehaviour {

	public GameObject pointa  ;
	public GameObject pointb  ;
	public GameObject pointc  ;

	public bool pA=true;
	public bool pB ;
	public bool pC ;
	public int speed=40;

	public virtual void  Start (){
		pA=true;
		pointa=GameObject.Find("flyingpointA");
		pointb=GameObject.Find("flyingpointB");
		pointc=GameObject.Find("flyingpointC");
	}

	public virtual void  Update (){
		if(pA){
			Vector3 targetDir =pointa.transform.position-transform.position;
			Quaternion rotation = Quaternion.LookRotation(targetDir,Vector3.up);
			// Slerp by Time.deltaTime*2 turns only part of the remaining angle each frame, so the
			// heading catches up gradually while the position moves directly.
			transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * 2);
			transform.position=Vector3.MoveTowards(transform.position,pointa.transform.position,Time.deltaTime*speed);	
		}else if(pB){
			Vector3 targetDir =pointb.transform.position-transform.position;
			Quaternion rotation = Quaternion.LookRotation(targetDir,Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * 2);
			transform.position=Vector3.MoveTowards(transform.position,pointb.transform.position,Time.deltaTime*speed);	
			
		}else if(pC){
			Vector3 targetDir =pointc.transform.position-transform.position;
			Quaternion rotation = Quaternion.LookRotation(targetDir,Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * 2);
			transform.position=Vector3.MoveTowards(transform.position,pointc.transform.position,Time.deltaTime*speed);	
			
		}

		// The empty branches mean "outside the 3-unit square"; only the final else, reached when
		// both x and z are within ±3 of point A, switches the target to B. For example, with A at
		// x=10, z=5, a position of x=12, z=4 counts as arrived; y is never compared.
		if(transform.position.x>pointa.transform.position.x+3){
		}else if(transform.position.x<pointa.transform.position.x-3){
		}else if(transform.position.z>pointa.transform.position.z+3){
		}else if(transform.position.z<pointa.transform.position.z-3){
		}else{
			pB=true;
			pA=false;
			pC=false;
		}


		if(transform.position.x>pointb.transform.position.x+3){
		}else if(transform.position.x<pointb.transform.position.x-3){
		}else if(transform.position.z>pointb.transform.position.z+3){
		}else if(transform.position.z<pointb.transform.position.z-3){
		}else{
			pB=false;
			pA=false;
			pC=true;
		}


		// This check runs last, so if the object is near more than one point in the same frame, it
		// decides the next target.
		if(transform.position.x>pointc.transform.position.x+3){
		}else if(transform.position.x<pointc.transform.position.x-3){
		}else if(transform.position.z>pointc.transform.position.z+3){
		}else if(transform.position.z<pointc.transform.position.z-3){
		}else{
			pB=false;
			pA=true;
			pC=false;
		}
	}
	public virtual void  Main (){
	}
}
