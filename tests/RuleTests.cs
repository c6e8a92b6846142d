/*
 * Each Fact checks one rule by running contrasting cases in sequence on the same objects, so later
 * steps depend on the state earlier steps leave behind.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, related cases grouped.</summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void ReachHomeKeepsTheBetterScoreAndNeverLowersTheLevel () {
		PlayerPrefs.SetInt("level", 4);
		RocketHandler rocket = Rocket();
		GameObject home = Obj("home");
		ReachHome reach = home.AddComponent<ReachHome>();
		reach.ScoreSave = "hs1";
		reach.thisLevel = 1;
		reach.levelOpen = 2;

		// The first arrival stores -200 even though an absent key reads as 0. Two additions bring
		// the total to 200, which is stored. A further -200 makes 0, which does not replace it,
		// and the saved level 4 is never lowered to 2.
		rocket.subPosScore();
		Enter(home, rocket.gameObject);
		Assert.Equal(-200, PlayerPrefs.GetInt("hs1"));
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		rocket.addPosScore();
		rocket.addPosScore();
		Enter(home, rocket.gameObject);
		Assert.Equal(200, PlayerPrefs.GetInt("hs1"));
		rocket.subPosScore();
		Enter(home, rocket.gameObject);
		Assert.Equal(200, PlayerPrefs.GetInt("hs1"));
	}

	[Fact]
	public void PickDownWaitsForThePickerAnimation () {
		RocketHandler rocket = Rocket();
		rocket.picking = true;
		// While the picker animation is lowering or rising, PickDown does nothing at all; it only
		// grabs once the animation is idle.
		foreach (string state in new[] { "pickerdown", "pickup" }) {
			Anim(rocket).Play(state);
			rocket.PickDown();
			Assert.False(rocket.picked);
			Assert.False(Anim(rocket).GetBool("PickerDown"));
		}
		Anim(rocket).Play("idle");
		rocket.PickDown();
		Assert.True(rocket.picked);
	}

	[Fact]
	public void CarriedPersonCountsAsCarriedOnlyAfterItsFirstSecondAndAFifth () {
		RocketHandler rocket = Rocket();
		GameObject person = Person(), building = Obj("buildings");
		Enter(person, Picker());
		rocket.PickDown();
		person.SendMessage("Update");
		// At 1.1 s a building still cannot hurt the person. At 1.3 s it kills them, takes one from
		// the count and ends both picking and picked.
		Time.Advance(1.1f);
		Enter(person, building);
		Assert.True(person != null);
		Assert.Equal(0, rocket.PosScr);

		Time.Advance(0.2f);
		Enter(person, building);
		Assert.True(person == null);
		Assert.Equal(-1, rocket.PosScr);
		Assert.False(rocket.picked || rocket.picking);
	}

	[Fact]
	public void RocketBreaksOnlyOnce () {
		RocketHandler rocket = Rocket();
		GameObject contacts = Contacts(rocket);
		Enter(contacts, Obj("buildings"));
		rocket.addCoin();
		// A second crash makes no sparks, and the total stays frozen at the first crash, ignoring
		// the later coin.
		Enter(contacts, Obj("buildings"));
		Assert.Equal(2, Count("spark"));
		Assert.Equal("0", Text(rocket.totalSCR));
	}

	[Fact]
	public void EffectSoundsStaySilentWithSoundOff () {
		// With vol at 0, none of the rocket, bomb or UFO sounds plays.
		PlayerPrefs.SetInt("vol", 0);
		RocketHandler rocket = Rocket();
		rocket.addCoin();
		rocket.addPosScore();
		rocket.Break();
		Assert.False(rocket.audio.isPlaying);
		Assert.False(((AudioSource)Bomb().GetComponent(typeof(AudioSource))).isPlaying);
		Assert.False(((AudioSource)Ufo().GetComponent(typeof(AudioSource))).isPlaying);
	}
}
