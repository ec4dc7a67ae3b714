/*
 * Drives an enemy that turns toward a Target, walks and runs at it, bites at close range and dies
 * after ten bullet hits. Update measures the distance each frame and calls Attack, which also
 * looks up the current Bullet-tagged object. OnCollisionEnter counts hits and starts or cancels
 * the movement methods, which are scheduled by name with Invoke and InvokeRepeating. The flags
 * dead, Active and kill1 and the counter count link these paths, and almost every method does
 * nothing while gui_script.stopescene is set.
 */
using UnityEngine;

[System.Serializable]
public class carnotaurus : MonoBehaviour {
	
	public  int count;
	public  Transform Target;	
	public  int Distanc;
	public Texture tex;
    public bool kill1;
	public int DistBull;
	public GameObject bullet;
	public bool dead;
	public int i;
	public bool Active;
	public float delay;
    public float adelay;
	

	public virtual void  Start (){
		DistBull=100;
		dead=false;
		// Resets DistBull to 100 every 0.02 seconds, so a distance read from a bullet that has
		// since been destroyed does not stay under the threshold checked in Update.
		if(!gui_script.stopescene)
			InvokeRepeating("devalue",0,0.02f); 
	}

	public virtual void  Update (){	
		
		// While dead is set, the enemy also closes in on a point 22 units past the Target along z,
		// at 15 units per second.
		if(dead){
			transform.LookAt(Target);	
			Vector3 movingpos=new Vector3(Target.position.x,Target.position.y,Target.position.z+22);
			transform.position=Vector3.MoveTowards(transform.position,movingpos,Time.deltaTime*15);
		}

		if(!gui_script.stopescene && count<10){
			// The distance is truncated to a whole number, so 29.9 becomes 29 and falls under the
			// Attack thresholds.
			Distanc=(int)Vector3.Distance(Target.position,transform.position);
			if(Distanc<=100)
				RandomWalk();

			Attack();

			if(bullet)
				DistBull=(int)Vector3.Distance(bullet.transform.position,transform.position);

			// Active is never cleared here, so this switch to Walk_To_Player2 after 2 seconds
			// happens once per enemy.
			if(DistBull<10 && !dead && !Active){
				Active=true;
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				Invoke("Walk_To_Player2",2);
				print("dead");
				dead=true;
			}
		}


	}

	//*************************** CHECK collision***************************
	public virtual void  OnCollisionEnter ( Collision    collision  ){
		if(!gui_script.stopescene && collision.gameObject.tag=="Bullet"){
			
			count+=1;
			print(count+"=Count");
			Destroy(collision.gameObject);
			// Hits two to nine only raise count; the first hit starts the run and the tenth ends
			// the enemy, which also ends the Update block gated by count<10.
			if(count==1){
				dead=true;
				CancelInvoke("Walk_To_Player2");
				CancelInvoke("Running2");
				GetComponent<Animation>().Play("run",PlayMode.StopSameLayer);
				Invoke("Walk_To_Player",1);
			}else if(count==10){
				dead=false;
				gui_script.currentscore+=1;
				CancelInvoke("Attack");
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				CancelInvoke("Walk_To_Player2");
				CancelInvoke("Running2");
				GetComponent<Animation>().Play("die",PlayMode.StopSameLayer);
				Destroy(this.gameObject,4);
			}
		}	
	}


	//*************************** Function RandomWalk ***************************
	public virtual void  RandomWalk (){
		if(!gui_script.stopescene){
			transform.LookAt(Target);	
			GetComponent<Animation>().Play("walk",PlayMode.StopSameLayer);
		}
	}

	//*************************** Function Walk_To_Player ***************************
	public virtual void  Walk_To_Player (){	
		if(!gui_script.stopescene){
			transform.LookAt(Target);	
			// Random.Range returns a float between -10 and 10 and the cast truncates toward zero,
			// so -3.7 shifts x by -3.
			i=(int)Random.Range(-10f,10f);
			Vector3 pos=transform.position;
			pos.x=transform.position.x+i;
			transform.position=pos;
			GetComponent<Animation>().Play("run",PlayMode.StopSameLayer);
			InvokeRepeating ("Running" ,0,0.03f);
		}
	}

	public virtual void  Walk_To_Player2 (){	
		if(!gui_script.stopescene){
			transform.LookAt(Target);	
			i=(int)Random.Range(-10f,10f);
			Vector3 pos=transform.position;
			pos.x=transform.position.x+i;
			transform.position=pos;
			GetComponent<Animation>().Play("run",PlayMode.StopSameLayer);
			InvokeRepeating ("Running2" ,0,0.03f);
		}
	}

	//*************************** Function Running ***************************
	public virtual void  Running (){	
		if(!gui_script.stopescene)
			transform.Translate(Vector3.forward * Time.deltaTime*5);
	}

	public virtual void  Running2 (){	
		if(!gui_script.stopescene)
			transform.Translate(Vector3.forward * Time.deltaTime*5);
	}


	//*************************** Function Attack ***************************
	public virtual void  Attack (){		
		if(!gui_script.stopescene){
			bullet=GameObject.FindGameObjectWithTag("Bullet");

			if(Distanc<30){

				// Under 30 units the run animation is queued; under 25 the bite replaces it, the
				// queued animat is cancelled and forward movement stops. For example, Distanc 27
				// only runs, while Distanc 20 bites and deals damage.
				Invoke("animat",0);
				if(Distanc<25){
					GetComponent<Animation>().Play("bite",PlayMode.StopSameLayer);
					Dam();
					audioplay();
					CancelInvoke("animat");
					CancelInvoke("Running");
					CancelInvoke("Running2");
                    // From here on OnGUI covers the whole screen with tex, and nothing in this
                    // class clears the flag.
                    kill1 =true;
				}
			}
		}

	}

	public virtual void  animat (){	
		if(!gui_script.stopescene)
			GetComponent<Animation>().Play("run",PlayMode.StopSameLayer);
	}

	public virtual void  OnGUI (){
		

		if(!gui_script.stopescene)
			if ( kill1==true){
				
				
				GUI.DrawTexture (new Rect (0,0,Screen.width, Screen.height), tex);
				
			}
	}

	public virtual void  devalue (){	
		if(!gui_script.stopescene)
			DistBull=100;
	}

	public virtual void  Dam (){
		if(!gui_script.stopescene)	{
			// The first call only stores the time, so damage starts 0.2 seconds after the bite
			// begins: a call at 3.0 stores 3.0, and a call at 3.2 removes 5 HEALTH.
			if(delay==0)
				delay=Time.time;
			if((delay + 0.2f) <= Time.time)
			{
				gui_script.HEALTH -= 5;
				delay = Time.time;
			}
		}
	}

	public virtual void  audioplay (){
		if(!gui_script.stopescene && main_menu.soundbool){
			// Uses the same timing as Dam with a one-second gap, playing the Target's AudioSource
			// and stopping it at once when gui_script.kill is set.
			if(adelay==0)
                adelay=Time.time;
            if((adelay + 1) <= Time.time)
            {
            	Target.GetComponent<AudioSource>().Play();
            	print ("nva");
                adelay = Time.time;
				if (gui_script.kill ){
					Target.GetComponent<AudioSource>().Stop();
				}
			}
		}
	}

	public virtual void  Main (){
	}
}
