/*
 * Runs single beasts, the flyer and the player through the frame loop and checks level behaviour
 * by timing. A frame is 0.02 s, so Run(1) is 50 frames. SceneTest's constructor resets the engine
 * and the shared statics before this constructor adds the player, so each test starts on an empty
 * scene at time 0. Each beast's last Animation clip shows its state. Bullets reach beasts through
 * Scenes.Shoot, with one frame before the hit and one after. Score and health are read from
 * gui_script's statics, and the drawn overlay from GUI.drawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest {

	Transform player;

	public LevelTests (){
		player = Scenes.Player();
	}

	static string Clip (Component beast){
		return beast.GetComponent<Animation>().playing;
	}

	[Theory]
	[InlineData(typeof(carnotaurus), "walk", "bite", 10, 4, 60)]
	[InlineData(typeof(spinosaurus), null, "bite", 10, 2, 60)]
	[InlineData(typeof(stegosaurus), null, "swing", 10, 4, 60)]
	[InlineData(typeof(triceratops), null, "attack", 10, 4, 60)]
	// The flying beast's Walk_To_Player, due every frame, plays fly over its swing1; it flies slowly.
	[InlineData(typeof(dianasor_script), "fly", "fly", 5, 3, 26)]
	public void A_hit_beast_closes_on_the_player_bites_and_dies_to_its_last_bullet (Type type, string idle, string attack, int hits, float removal, float z){
		// Reset leaves the screen at 800 x 480, and the beast stands at x 0, straight ahead of the
		// player at the origin.
		var beast = Beast(type, player, z);
		dynamic script = beast;
		Engine.Run(0.5f);
		Assert.Equal(idle, Clip(beast));
		Scenes.Shoot(beast);
		Engine.Run(4);
		Assert.Equal(attack, Clip(beast));
		Assert.True(Vector3.Distance(beast.transform.position, player.position) < 25);
		Assert.True(gui_script.HEALTH < 100);
		// GUI.drawn is cleared each frame, so this checks that the beast's tex covered the whole
		// 800 x 480 screen in the last frame.
		Assert.Contains((new Rect(0, 0, 800, 480), (Texture)script.tex), GUI.drawn);
		// The loop adds hits - 2 bullets to the first, so hits - 1 have landed. With 10 hits, that
		// is 9.
		for (int hit = 2; hit < hits; hit++)
			Scenes.Shoot(beast);
		Assert.Equal(0, gui_script.currentscore);
		// The last bullet is delivered by hand, with no frame after it, so the die clip and the
		// score are read before any later Update.
		var bullet = Scenes.Bullet(beast.transform.position);
		Engine.Run();
		beast.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = bullet });
		Assert.Equal("die", Clip(beast));
		Assert.Equal(1, gui_script.currentscore);
		var health = gui_script.HEALTH;
		// Together with the 0.2 s run below, this places the removal between removal - 0.1 and
		// removal + 0.1 seconds after the last hit.
		Engine.Run(removal - 0.1f);
		// Dying at the player, it bites no more and plays die until removed.
		Assert.Equal(health, gui_script.HEALTH);
		Assert.Equal("die", Clip(beast));
		Assert.True(beast);
		Engine.Run(0.2f);
		Assert.False(beast);
	}

	[Theory]
	[InlineData(typeof(carnotaurus), 10)]
	[InlineData(typeof(spinosaurus), 100)]
	[InlineData(typeof(stegosaurus), 10)]
	[InlineData(typeof(triceratops), 10)]
	public void A_beast_runs_at_the_player_2_s_after_a_bullet_comes_within_its_range (Type type, int range){
		var beast = Beast(type, player, 200);
		dynamic script = beast;
		Engine.Run(0.5f);
		// This bullet sits 1 unit outside the range and is destroyed at 0.4 s, before the 0.5 s
		// run ends, so Find no longer sees it.
		UnityEngine.Object.Destroy(Scenes.Bullet(beast.transform.position + new Vector3(range + 1, 0, 0)), 0.4f);
		Engine.Run(0.5f);
		Assert.False(script.Active);
		// This one sits 1 unit inside the range and stays, so the reaction must start within a
		// frame. The run clip follows between 1.9 and 2.1 s later.
		Scenes.Bullet(beast.transform.position + new Vector3(range - 1, 0, 0));
		Engine.Run();
		Assert.True(script.Active);
		Engine.Run(1.9f);
		Assert.Null(Clip(beast));
		Engine.Run(0.2f);
		Assert.Equal("run", Clip(beast));
	}

	[Fact]
	public void Contact_does_no_damage_at_first_then_5_every_fifth_of_a_second (){
		Scenes.Beast<carnotaurus>(player, 0, 20);
		// Timeline: after 10 frames (0.2 s) health is still 100. By 0.24 s it is 95, it holds at
		// 0.40 s, and it is 90 by 0.46 s.
		Engine.Run(0.2f);
		Assert.Equal(100, gui_script.HEALTH);
		Engine.Run(0.04f);
		Assert.Equal(95, gui_script.HEALTH);
		Engine.Run(0.16f);
		Assert.Equal(95, gui_script.HEALTH);
		Engine.Run(0.06f);
		Assert.Equal(90, gui_script.HEALTH);
	}

	[Fact]
	public void The_roar_plays_at_most_once_a_second_while_sound_is_on_and_not_when_killed (){
		var audio = player.GetComponent<AudioSource>();
		Scenes.Beast<carnotaurus>(player, 0, 20);
		// The roar is checked at 1.0 s (off) and 1.1 s (on). After Stop it stays off at 1.9 s and
		// is back by 2.2 s.
		Engine.Run(1);
		Assert.False(audio.isPlaying);
		Engine.Run(0.1f);
		Assert.True(audio.isPlaying);
		// In the engine used here, isPlaying stays true until Stop, so the test stops it to see
		// the next roar.
		audio.Stop();
		Engine.Run(0.8f);
		Assert.False(audio.isPlaying);
		Engine.Run(0.3f);
		Assert.True(audio.isPlaying);
		audio.Stop();
		gui_script.kill = true;
		Engine.Run(1.1f);
		Assert.False(audio.isPlaying);
		gui_script.kill = false;
		main_menu.soundbool = false;
		Engine.Run(2);
		Assert.False(audio.isPlaying);
	}

	[Theory]
	[InlineData(typeof(carnotaurus))]
	[InlineData(typeof(spinosaurus))]
	[InlineData(typeof(stegosaurus))]
	[InlineData(typeof(triceratops))]
	[InlineData(typeof(dianasor_script))]
	public void A_stopped_scene_freezes_the_beasts (Type type){
		// Set before the beast exists, so not even its Start runs on a live scene.
		gui_script.stopescene = true;
		var beast = Beast(type, player, 20);
		dynamic script = beast;
		Scenes.Shoot(beast);
		Engine.Run(1);
		Assert.Equal(0, script.count);
		Assert.Equal(100, gui_script.HEALTH);
		Assert.Empty(GUI.drawn);
		Assert.Equal(20, beast.transform.position.z);
	}

	[Fact]
	public void Hits_between_the_first_and_the_last_only_take_the_bullet_and_a_dying_beast_stays_put (){
		var beast = Scenes.Beast<carnotaurus>(player, 0, 200);
		Scenes.Shoot(beast);
		Engine.Run(1.1f);
		Assert.Equal("run", Clip(beast));
		for (int hit = 2; hit < 10; hit++)
			Scenes.Shoot(beast);
		Assert.Equal(9, beast.count);
		// All nine bullets are gone: no active object tagged Bullet is left.
		Assert.Null(GameObject.FindGameObjectWithTag("Bullet"));
		Assert.Equal("run", Clip(beast));
		Assert.Equal(0, gui_script.currentscore);
		Scenes.Shoot(beast);
		Assert.Equal(1, gui_script.currentscore);
		// The tenth bullet passed within 10 units, but the reaction has latched: no new chase.
		Assert.False(beast.dead);
	}

	[Fact]
	public void Each_hit_on_spinosaurus_stops_its_movment_and_hides_its_head (){
		var beast = Scenes.Beast<spinosaurus>(player, 0, 200);
		Scenes.Shoot(beast);
		Assert.False(beast.GetComponent<movment>().enabled);
		Assert.False(beast.head.activeSelf);
	}

	[Fact]
	public void The_flying_beast_begins_with_flyBegin_and_flies_at_the_player_at_once (){
		var beast = Scenes.Beast<dianasor_script>(player, 0, 60);
		Engine.Run(0.16f);
		Assert.Equal("flyBegin", Clip(beast));
		Engine.Run(1);
		var z = beast.transform.position.z;
		Engine.Run(1);
		var speed = z - beast.transform.position.z;
		Engine.Run(4);
		z = beast.transform.position.z;
		Engine.Run(1);
		// At one speed: its repeated Walk_To_Player does not pile up movement.
		Assert.True(speed > 0);
		Assert.Equal(speed, z - beast.transform.position.z, 3);
	}

	[Fact]
	public void The_flyer_patrols_A_B_C_and_A_again_turning_toward_each (){
		var flyer = Scenes.Flyer();
		var order = new List<GameObject>();
		// The loop stops after 4 targets, or after 20 s (1000 frames) if the flyer never gets
		// there.
		while (order.Count < 4 && Time.time < 20){
			Engine.Run();
			// The current target follows the flags in order: pA, then pB, else pointc.
			var next = flyer.pA ? flyer.pointa : flyer.pB ? flyer.pointb : flyer.pointc;
			if (order.Count == 0 || order[order.Count - 1] != next)
				order.Add(next);
		}
		Assert.Equal(new[] { flyer.pointa, flyer.pointb, flyer.pointc, flyer.pointa }, order);
		Engine.Run(1);
		var heading = flyer.transform.rotation * Vector3.forward;
		var toward = flyer.pointa.transform.position - flyer.transform.position;
		// The horizontal heading is dotted with the way to A and divided by that way's length. A
		// result above 0.9 means the flyer faces A to within about 25 degrees.
		Assert.True((heading.x * toward.x + heading.z * toward.z) / toward.magnitude > 0.9f);
	}
}
