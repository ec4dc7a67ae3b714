/*
 * Drives a flying enemy that begins in its approach state, turning to the Target and drifting
 * forward, and dies after five bullet hits. Start queues the flyBegin animation and the repeating
 * DistBull reset. Update keeps scheduling Walk_To_Player while dead is set, and calls Attack,
 * which bites, damages and draws tex at close range. OnCollisionEnter counts hits, and the fifth
 * clears dead and cancels every scheduled movement method.
 */
using UnityEngine;

[System.Serializable]
public class dianasor_script : MonoBehaviour {
	
	public  int count;
	public  Transform Target;	
	public  int Distanc;
	public Texture tex;
    public bool kill1;
	public int DistBull;
	public GameObject bullet;
	public bool dead=true;
	public int i;
	public bool Active;
	public float delay;
    public float adelay;

	public virtual void  Start (){
		DistBull=100;
		dead=true;
		// This runs 0.1 seconds after Start and, unlike most methods here, whether or not
		// gui_script.stopescene is set.
		Invoke("StartFly",0.1f);
		if(!gui_script.stopescene)
			InvokeRepeating("devalue",0,0.02f); 
	}

	public virtual void  Update (){	
		print ("DEad"+dead);
		// Schedules Walk_To_Player every frame while dead is set. Each run replaces the repeating
		// Running, so the approach keeps one speed.
		if(dead){
			print ("IN DEad"+dead);
			transform.LookAt(Target);
			Invoke("Walk_To_Player",0.2f);
		}

		// Five hits end this block, the same count that triggers death in OnCollisionEnter.
		if(!gui_script.stopescene && count<5){
			Distanc=(int)Vector3.Distance(Target.position,transform.position);

			Attack();

			if(bullet)
				DistBull=(int)Vector3.Distance(bullet.transform.position,transform.position);

			if(DistBull<30 && !dead && !Active){
				Active=true;
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				Invoke("Walk_To_Player2",0);
				print("dead");
				dead=true;
			}
		}

	}

	//*************************** CHECK collision***************************
	public virtual void  OnCollisionEnter ( Collision    collision  ){
		if(!gui_script.stopescene && collision.gameObject.tag=="Bullet"){
			count+=1;
			Destroy(collision.gameObject);
			// On the first hit dead is already true, so this mainly swaps in the swing1 animation
			// and restarts the approach after one second.
			if(count==1){
				dead=true;
				CancelInvoke("Walk_To_Player2");
					CancelInvoke("Running2");
				GetComponent<Animation>().Play("swing1",PlayMode.StopSameLayer);
				Invoke("Walk_To_Player",1);
			}else if(count==5){
				// Clearing dead stops Update from scheduling more Walk_To_Player calls, and the
				// CancelInvoke calls below drop those already pending.
				dead=false;
				gui_script.currentscore+=1;
				CancelInvoke("Attack");
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				CancelInvoke("Walk_To_Player2");
				CancelInvoke("Running2");
				GetComponent<Animation>().Play("die",PlayMode.StopSameLayer);
				Destroy(this.gameObject,3);
			}
		}	
	}


	//*************************** Function Walk_To_Player ***************************
	public virtual void  Walk_To_Player (){	
		if(!gui_script.stopescene){
			print (" IN FUNCTION WTP"+dead);
			transform.LookAt(Target);	
			GetComponent<Animation>().Play("fly",PlayMode.StopSameLayer);
			CancelInvoke("Running");
			InvokeRepeating ("Running" ,0,0.03f);
		}
	}

	public virtual void  Walk_To_Player2 (){	
		print (" IN FUNCTION WTP2 up "+dead);
		if(!gui_script.stopescene){
			print (" IN FUNCTION WTP2"+dead);
			transform.LookAt(Target);	
			GetComponent<Animation>().Play("fly_attack",PlayMode.StopSameLayer);
			InvokeRepeating ("Running2" ,0,0.03f);
		}
	}
	
	public virtual void  StartFly (){
		GetComponent<Animation>().Play("flyBegin",PlayMode.StopSameLayer);
	}	
	//*************************** Function Running ***************************
	public virtual void  Running (){	
		if(!gui_script.stopescene)
			transform.Translate(Vector3.forward * Time.deltaTime/2);
	}

	public virtual void  Running2 (){	
		if(!gui_script.stopescene)
			transform.Translate(Vector3.forward * Time.deltaTime/2);
	}


	//*************************** Function Attack ***************************
	public virtual void  Attack (){		
		if(!gui_script.stopescene){
			bullet=GameObject.FindGameObjectWithTag("Bullet");

			if(Distanc<30){

				// Under 30 units the fly animation is queued; under 25 swing1 plays, damage and
				// sound run and movement stops. Because Update schedules Walk_To_Player every
				// frame while dead is set, Running resumes 0.2 seconds later.
				Invoke("animat",0);
				if(Distanc<25){
					GetComponent<Animation>().Play("swing1",PlayMode.StopSameLayer);
					Dam();
					audioplay();
					CancelInvoke("animat");
					CancelInvoke("Running");
					CancelInvoke("Running2");
                    kill1 =true;
				}
			}
		}

	}

	public virtual void  animat (){	
		if(!gui_script.stopescene)
			GetComponent<Animation>().Play("fly",PlayMode.StopSameLayer);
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
			// This removes 5 HEALTH every 0.2 seconds while in bite range, with the first loss 0.2
			// seconds after the first call.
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
			// Plays the Target's sound at most once per second, and stops it immediately when
			// gui_script.kill is set.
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
