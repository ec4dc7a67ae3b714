 /*
  * Controls an enemy that walks toward the Target, swings when close and dies after ten bullet
  * hits. Update measures distances each frame, calls Attack and starts a delayed approach when a
  * bullet passes within 10 units. Hits switch between two approach routines, each with its own
  * repeating step. Dam and audioplay throttle health loss and sound through shared timestamps, and
  * most work stops while gui_script.stopescene is set.
  */
 using UnityEngine;

public class stegosaurus : MonoBehaviour {

	/// <summary>
	/// Hit counter: the first hit starts the approach and the tenth kills; Update stops its checks
	/// at 10.
	/// </summary>
	public int count = 0;

	public Transform Target;

	public int Distanc;
	public Texture tex;
	public bool kill1;
	/// <summary>
	/// Distance to the latest bullet, reset to 100 every 0.02 s by devalue.
	/// </summary>
	public int DistBull;
	public GameObject bullet;
	/// <summary>
	/// While true, Update steers toward a point 22 units along z from Target at 15 units per
	/// second.
	/// </summary>
	public bool dead = false;
	public int i = 0;
	/// <summary>
	/// Latches so the near-bullet approach is scheduled only once.
	/// </summary>
	public bool Active;
	
	public float delay = 0;
	public float adelay = 0;

	// Use this for initialization
	void Start () {
	
		// A starting value of 100 keeps the below-10 test false until a bullet is measured.
		DistBull = 100;

		if(!gui_script.stopescene)
			InvokeRepeating ("devalue", 0, 0.02f);

	}
	
	// Update is called once per frame
	void Update () {

	// This logs the follow flag every frame.
	print (dead);	
	if(dead)
		{
			transform.LookAt(Target);
			
			Vector3 followPoint = new Vector3(Target.position.x,Target.position.y,Target.position.z + 22);

			transform.position = Vector3.MoveTowards (transform.position,followPoint , Time.deltaTime * 15);
		print ("dead..............");
		}

	if(!gui_script.stopescene && count < 10)
	{
		// The integer cast truncates, so 29.8 counts as 29 and already passes the under-30 test in
		// Attack.
		Distanc = (int)Vector3.Distance(Target.position,transform.position);
	
	Attack ();

	if(bullet)
		DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);

	// A bullet within 10 units before any hit stops Running and calls Walk_To_Player2 after 2 s.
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
			print ("count="+count);
			count ++;
			Destroy(collision.gameObject);


		// The first hit cancels the second approach, plays swing and starts Walk_To_Player after 1
		// s.
		if(count ==  1 )
			{
			dead = true;
			CancelInvoke("Walk_To_Player2");
			CancelInvoke("Running2");
			GetComponent<Animation>().Play ("swing", PlayMode.StopAll);	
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
		
		
		
		// The truncated random offset ranges from -10 to 10 units on x, with 0 the most likely
		// value.
		i = (int)Random.Range(-10.0f , 10.0f);
			
			Vector3 position = transform.position;
			position.x = position.x + i;
			transform.position = position;
			GetComponent<Animation>().Play ("run", PlayMode.StopAll);
			// Running repeats every 0.03 s until Attack or a hit cancels it.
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
			// A separate stepper, Running2, lets the first hit cancel this approach without
			// touching Running.
			InvokeRepeating ("Running2",0,0.03f);
	}
	}

	void Running()
	{
	if(!gui_script.stopescene)
	{	
		// Each call steps forward 5 times the last frame time.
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
		// Within 30 units the run animation is queued. Within 25 it swings, deals throttled damage
		// and sound, stops stepping and shows the overlay.
		if(Distanc < 30)
			{
				Invoke("animat" ,0);
				if(Distanc < 25)
				{
					GetComponent<Animation>().Play ("swing", PlayMode.StopAll);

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
		
		// kill1 is never cleared here, so the overlay persists once set.
		if(kill1)
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tex);
		
	}
	}

	void devalue()
	{
	if(!gui_script.stopescene)
	{
		// With no bullet, Update does not remeasure, so this value keeps the below-10 test false.
		DistBull = 100;
	}
	}

	void Dam()
	{
	if(!gui_script.stopescene)
	{
		// For example, a first call at t=2.0 stamps 2.0. From t=2.2 each call takes 5 HEALTH and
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
		// Sound plays at most once per second, only when main_menu.soundbool is set, and stops at
		// once if gui_script.kill is set.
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
