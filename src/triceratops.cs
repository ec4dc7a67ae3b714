/*
 * Runs an enemy that approaches the Target, attacks within 25 units and dies after ten bullet
 * hits. Update measures the distance each frame, calls Attack and reacts to a bullet within 10
 * units by scheduling an approach. Two approach routines each start their own forward stepper so
 * they can be cancelled apart. Shared timestamps throttle damage and sound, and most routines are
 * skipped while gui_script.stopescene is set.
 */
using UnityEngine;

public class triceratops : MonoBehaviour {

	/// <summary>
	/// Counts bullet hits: 1 starts the approach, 10 ends it, and Update skips its checks from 10
	/// on.
	/// </summary>
	public int count = 0;

	public Transform Target;

	public int Distanc;
	public Texture tex;
	public bool kill1;
	/// <summary>
	/// Distance to the newest bullet; devalue resets it to 100 every 0.02 s.
	/// </summary>
	public int DistBull;
	public GameObject bullet;
	/// <summary>
	/// While true, Update moves toward a point 22 units along z from Target at 15 units per second.
	/// </summary>
	public bool dead = false;
	public int i = 0;
	/// <summary>
	/// Latches after the first near bullet so that approach is scheduled only once.
	/// </summary>
	public bool Active;
	
	public float delay = 0;
	public float adelay = 0;

	// Use this for initialization
	void Start () {
	
		// Starting at 100 keeps the below-10 test false until a bullet is measured.
		DistBull = 100;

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
		// The value is truncated to whole units before Attack compares it with 30 and 25.
		Distanc = (int)Vector3.Distance(Target.position,transform.position);
	
	Attack ();

	if(bullet)
		DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);

	// A bullet within 10 units before any hit cancels Running and calls Walk_To_Player2 after 2 s.
	if(DistBull < 10)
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
			count ++;
			Destroy(collision.gameObject);
		// The first hit plays run, cancels the second approach and starts Walk_To_Player after 1
		// s.
		if(count ==  1 )
			{
			dead = true;
			CancelInvoke("Walk_To_Player2");
			CancelInvoke("Running2");
			GetComponent<Animation>().Play ("run", PlayMode.StopAll);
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
			Destroy(gameObject,4);
		}
		}
	}
	}

	void Walk_To_Player()
	{
	if(!gui_script.stopescene)
	{
		transform.LookAt(Target);
		
		
		
		// The truncated offset runs from -10 to 10 on x; 0 takes inputs from both sides of zero.
		i = (int)Random.Range(-10.0f , 10.0f);
			
			Vector3 position = transform.position;
			position.x = position.x + i;
			transform.position = position;
			GetComponent<Animation>().Play ("run", PlayMode.StopAll);
			// Running repeats every 0.03 s until cancelled by Attack or a hit.
			InvokeRepeating ("Running",0,0.03f);
	}
	}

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
			// This uses Running2 so the first hit can cancel this approach on its own.
			InvokeRepeating ("Running2",0,0.03f);
	}
	}

	void Running()
	{
	if(!gui_script.stopescene)
	{	
		// Each call steps forward 5 times the last frame's deltaTime.
		transform.Translate(Vector3.forward * Time.deltaTime * 5);
	}
	}

	void Running2()
	{
	if(!gui_script.stopescene)
	{
		transform.Translate(Vector3.forward * Time.deltaTime * 5);
	}
	}

	void Attack()
	{
	if(!gui_script.stopescene)
	{
		bullet = GameObject.FindGameObjectWithTag("Bullet");
		// Within 30 units the run animation is queued. Within 25 it plays attack, applies
		// throttled damage and sound, stops stepping and sets the overlay flag.
		if(Distanc < 30)
			{
				Invoke("animat" ,0);
				if(Distanc < 25)
				{
					GetComponent<Animation>().Play ("attack", PlayMode.StopAll);	

					Dam ();
					audioplay ();
					
					CancelInvoke ("animat");
					CancelInvoke ("Running");
					CancelInvoke ("Running2");
					kill1 = true;
				}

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
		
		// kill1 stays set, so the overlay remains once shown.
		if(kill1)
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tex);
		
	}
	}

	void devalue()
	{
	if(!gui_script.stopescene)
	{
		// Without a bullet, Update does not remeasure, so this keeps the below-10 test from
		// passing.
		DistBull = 100;
	}
	}

	void Dam()
	{
	if(!gui_script.stopescene)
	{
		// For example, a first call at t=5.0 stamps 5.0. From 5.2 on, each call takes 5 HEALTH and
		// restamps.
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
		// Sound plays at most once a second and only with main_menu.soundbool set; gui_script.kill
		// stops it at once.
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
