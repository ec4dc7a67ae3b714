/*
 * Drives an enemy that chases and bites the Target, counts bullet hits and dies on the tenth.
 * Update measures distances each frame and calls Attack. A nearby bullet or the first hit starts
 * one of two delayed approach routines, and each one starts its own repeating forward step. Dam
 * and audioplay throttle health loss and sound. Most routines do nothing while
 * gui_script.stopescene is set, but the dead flag still makes Update steer toward a point beside
 * the Target.
 */
using UnityEngine;

public class spinosaurus : MonoBehaviour {

	/// <summary>
	/// Bullet hits taken: 1 starts the approach, 10 kills, and Update's checks stop once it reaches
	/// 10.
	/// </summary>
	public int count = 0;

	public Transform Target;

	/// <summary>
	/// Whole-unit distance to Target, set in Update and compared with dist in Attack.
	/// </summary>
	public int Distanc;
	public Texture tex;
	public bool kill1;
	/// <summary>
	/// Whole-unit distance to the latest bullet; devalue keeps resetting it to 100, which means no
	/// bullet is close.
	/// </summary>
	public int DistBull;
	public GameObject bullet;
	public GameObject head;
	/// <summary>
	/// While true, Update moves toward a point 22 units along z from Target at 15 units per second;
	/// Attack and the tenth hit clear it.
	/// </summary>
	public bool dead = false;
	public int i = 0;
	/// <summary>
	/// Latches on the first near bullet so Walk_To_Player2 is scheduled only once; nothing shown
	/// resets it.
	/// </summary>
	public bool Active;
	public bool OppositeFlag = true;

	public float dist;
	public float dist1;

	public GameObject blood ;

	public Vector3 bloodPosition;

	/// <summary>
	/// Timestamps for the Dam and audioplay throttles; 0 means the throttle has not started.
	/// </summary>
	public float delay = 0;
	public float adelay = 0;

	// Use this for initialization
	void Start () {
	
		// Starting at the no-bullet value keeps the bullet check in Update from passing before any
		// distance is measured.
		DistBull = 100;
		dead = false;

		// The 0.02 s reset only starts if the scene is unpaused when Start runs.
		if(!gui_script.stopescene)
			InvokeRepeating ("devalue", 0, 0.02f);
	}
	
	// Update is called once per frame
	void Update () {

	if(dead)
		{
			transform.LookAt(Target);
			
			Vector3 followPoint = new Vector3(Target.position.x,Target.position.y,Target.position.z + 22);

			transform.position = Vector3.MoveTowards (transform.position,followPoint , Time.deltaTime * 15);
		}

	if(!gui_script.stopescene && count < 10)
	{
		// The cast truncates, so 4.9 becomes 4.
		Distanc = (int)Vector3.Distance(Target.position,transform.position);
	
	Attack ();

	if(bullet)
		DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);

	// A bullet within 100 units before any hit stops the Running step and schedules
	// Walk_To_Player2 after 2 seconds.
	if(DistBull < 100)
	{
		if(dead == false)
		{	
			if(Active == false)
			{
				Active = true;
			CancelInvoke("Running");
			CancelInvoke("Walk_To_Player");		
			Invoke ("Walk_To_Player2", 2);
			print ("dead");
			dead = true;
			}
			
			
			
		}
	}
	
	}
	
	}

	void OnCollisionEnter(Collision collision)
	{
	if(!gui_script.stopescene)
	{	if(collision.gameObject.tag == "Bullet")
		{
			OppositeFlag = false;

			// Each hit disables the movment component, hides head and sets timeScale back to 1.
			GetComponent<movment>().enabled = false;
			head.SetActive(false);
			count ++;
			Destroy(collision.gameObject);

			Time.timeScale = 1;
		// The first hit switches to the other approach: it cancels Walk_To_Player2 and Running2,
		// then calls Walk_To_Player after 1 s. Hits 2 to 9 are only counted.
		if(count ==  1 )
			{
			dead = true;
			CancelInvoke("Walk_To_Player2");
			CancelInvoke("Running2");
			Invoke ("Walk_To_Player", 1);
			}
		else if(count == 10 )
		{
			dead = false;
			gui_script.currentscore ++;
			CancelInvoke("Attack");
			CancelInvoke("Running");
			CancelInvoke ("Walk_To_Player");
			CancelInvoke("Walk_To_Player2");
			CancelInvoke("Running2");
			GetComponent<Animation>().Play ("die", PlayMode.StopAll);
			Destroy(gameObject,2);
		}
		}
	}
	}

	void Walk_To_Player()
	{
	if(!gui_script.stopescene)
	{
		transform.LookAt(Target);
		
		
		
		// The float from -10 to 10 is truncated toward zero, so -0.7 and 0.7 both give 0, and 0
		// covers twice the range of any other offset.
		i = (int)Random.Range(-10.0f , 10.0f);
			
			Vector3 position = transform.position;
			position.x = position.x + i;
			transform.position = position;
			GetComponent<Animation>().Play ("run", PlayMode.StopAll);
			// Running then repeats every 0.03 s until Attack or a hit cancels it.
			InvokeRepeating ("Running",0,0.03f);
	}
	}

	/// <summary>
	/// This mirrors Walk_To_Player but repeats Running2, so the hit branch and the near-bullet
	/// branch can each cancel their own stepper.
	/// </summary>
	void Walk_To_Player2()
	{
	if(!gui_script.stopescene)
	{
		transform.LookAt(Target);
		
		
		
		i = (int)Random.Range(-10.0f , 10.0f);
			
			Vector3 position = transform.position;
			position.x = position.x + i;
			transform.position = position;
			GetComponent<Animation>().Play ("run", PlayMode.StopAll);
			InvokeRepeating ("Running2",0,0.03f);
	}
	}

	void Running()
	{
	if(!gui_script.stopescene)
	{	
		// Each call steps along local forward by 30 times Time.deltaTime, the last frame's
		// duration.
		transform.Translate(Vector3.forward * Time.deltaTime * 30);
	}
	}

	void Running2()
	{
	if(!gui_script.stopescene)
	{
		transform.Translate(Vector3.forward * Time.deltaTime * 30);
	}
	}

	void Attack()
	{
	if(!gui_script.stopescene)
	{
		// This holds one bullet-tagged object, or null if there is none, for Update's distance
		// check.
		bullet = GameObject.FindGameObjectWithTag("Bullet");

		// Inside dist, the bite applies throttled damage and sound, stops forward stepping, clears
		// the follow flag and turns on the overlay.
		if(Distanc < dist)
				{
					Invoke("animat" , 0);
				print ("" + Distanc);
				GetComponent<Animation>().Play ("bite", PlayMode.StopAll);

				Dam ();
				audioplay ();

				CancelInvoke ("animat");
				CancelInvoke ("Running");
				CancelInvoke ("Running2");
				dead = false;
				kill1 = true;
				}

	}
	}

	void animat()
	{
	if(!gui_script.stopescene)
		GetComponent<Animation>().Play ("run", PlayMode.StopAll);
	}

	void OnGUI()
	{
	if(!gui_script.stopescene)
	{
		
		// Nothing shown clears kill1, so the full-screen texture stays after the first bite.
		if(kill1)
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tex);
		
	}
	}

	void devalue()
	{
	if(!gui_script.stopescene)
	{
		// Update only remeasures while a bullet exists, so this reset makes its below-100 test
		// fail once bullets are gone.
		DistBull = 100;
	}
	}

	void Dam()
	{
	if(!gui_script.stopescene)
	{
		// For example, a first call at t=3.0 stores 3.0 and deals nothing. Calls from 3.2 on
		// remove 5 HEALTH and restamp, so damage is at most 5 per 0.2 s.
		if(delay == 0)
		{
			delay = Time.time ;
		}
		if(delay + 0.2f <= Time.time )
		{
			gui_script.HEALTH -= 5;
			delay = Time.time ;
		}
	}
	}

	void audioplay()
	{
	if(!gui_script.stopescene && main_menu.soundbool)
	{
		if(adelay == 0)
		{
			adelay = Time.time ;
		}
		// This plays at most once per second on Target's AudioSource. If gui_script.kill is set,
		// the sound is stopped right after starting.
		if(adelay + 1 <= Time.time )
		{
			Target.GetComponent<AudioSource>().Play();
			print ("nva");

			adelay = Time.time ;

			if(gui_script.kill)
				Target.GetComponent<AudioSource>().Stop();

		
		}

	}


	}

}
