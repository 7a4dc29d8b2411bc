/*
 * Checks zombie behaviour on the staged scene: walking at the player, head kills with loot and a
 * respawn five seconds later, attack damage per swing, standing still once the player is dead,
 * getting up after knockdowns, loot per special zombie, and explosion kills. The last tests swap
 * the policeman's EnemyControl for EnemyControlNew through NewZombie and check the communicator
 * drop on the tenth kill and its mission-two variant. Time runs through Host.Wait and Host.Frame,
 * and the shared Kills counter is both read and preset.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class ZombieTests : GameTest
{
	[Fact]
	public void AZombieWalksAtThePlayerAndAHeadKillCountsDropsLootAndPutsItAwayAfterFiveSeconds()
	{
		GameObject zombie = Stage().ZombiesCivil[0];
		EnemyControl control = Place(zombie, new Vector3(0, 0, 5));
		Host.Wait(1);
		// Starting at z 5, the zombie covers about 0.4 to 0.6 toward the player in one second.
		Assert.InRange(zombie.transform.position.z, 4.4f, 4.6f);
		// Zero life followed by ActiveBlood takes the death path: one kill, and loot named after
		// the zombie appears one unit above it.
		zombie.GetComponent<EnemyHealth>().SetLife(0);
		control.ActiveBlood();
		Host.Frame();
		Assert.True(control.isDead());
		Assert.Equal(1, Kills);
		GameObject coin = GameObject.Find("ZombieCivil0Loot");
		Assert.Equal(zombie.transform.position.y + 1, coin.transform.position.y);
		// The body remains for five seconds: still active at 4.8, gone at 5.1, flagged for respawn
		// with life reset to 100 and no extra kill.
		Host.Wait(4.8f);
		Assert.True(zombie.activeSelf);
		Host.Wait(0.3f);
		Assert.False(zombie.activeSelf);
		Assert.True(control.isRespawn());
		Assert.Equal(100, zombie.GetComponent<EnemyHealth>().iLife);
		Assert.Equal(1, Kills);
	}

	[Fact]
	public void AnAttackTakesItsForceOnceASwingUnlessThePlayerRolls()
	{
		GameObject zombie = Stage().ZombiesCivil[0];
		Place(zombie, new Vector3(0, 0, 1));
		// The player is put inside both the hand and ContactFight triggers before the attack
		// animation starts.
		Host.Enter(Child(zombie, "HandRight"), Player);
		Host.Enter(Child(zombie, "ContactFight"), Player);
		zombie.GetComponent<Animator>().Play("attack");
		PlayerHealth health = Player.GetComponent<PlayerHealth>();
		// Each swing costs 10 life: 90 after 0.9 s and 80 after 1.4 s; once the player rolls,
		// another second adds no damage.
		Host.Wait(0.9f);
		Assert.Equal(90, health.GetLife());
		Assert.True(zombie.GetComponent<Animator>().GetBool("Attack"));
		Host.Wait(0.5f);
		Assert.Equal(80, health.GetLife());
		Player.GetComponent<Animator>().Play("roll");
		Host.Wait(1);
		Assert.Equal(80, health.GetLife());
	}

	[Fact]
	public void ADeadPlayerStopsTheZombies()
	{
		RespawnBegin respawn = Stage();
		// With the player at zero life the zombie stays at z 5 and never sets Walk.
		Player.GetComponent<PlayerHealth>().SetLife(0);
		GameObject zombie = respawn.ZombiesCivil[0];
		Place(zombie, new Vector3(0, 0, 5));
		Host.Wait(1);
		Assert.Equal(5, zombie.transform.position.z, 2);
		Assert.False(zombie.GetComponent<Animator>().GetBool("Walk"));
	}

	[Fact]
	public void AKnockedDownZombieStandsAfterFiveSeconds()
	{
		GameObject zombie = Stage().ZombiesCivil[0];
		EnemyControl control = Place(zombie, new Vector3(0, 0, 5));
		control.Hit5();
		Host.Frame();
		Animator animator = zombie.GetComponent<Animator>();
		Assert.False(animator.GetBool("Life"));
		Assert.Equal(5, animator.GetInteger("Hit"));
		// Life stays false through 4.9 s and is true by 5.1 s; Hit4 and Hit7 then follow the same
		// five-second rule.
		Host.Wait(4.9f);
		Assert.False(animator.GetBool("Life"));
		Host.Wait(0.2f);
		Assert.True(animator.GetBool("Life"));
		Assert.True(zombie.activeSelf && !control.isDead());

		foreach (System.Action knockDown in new System.Action[] { control.Hit4, control.Hit7 })
		{
			knockDown();
			Host.Frame();
			Assert.False(animator.GetBool("Life"));
			Host.Wait(5.1f);
			Assert.True(animator.GetBool("Life"));
		}
	}

	[Fact]
	public void EachSpecialZombieDropsItsOwnLoot()
	{
		RespawnBegin respawn = Stage();
		// Killing all three special zombies in one frame spawns each one's own loot and no civil
		// loot, for three kills.
		foreach (GameObject zombie in new[] { respawn.ZombieSoldier, respawn.ZombiePoliceman, respawn.ZombieNurce })
			Place(zombie, new Vector3(0, 0, 5)).ActiveBlood();
		Host.Frame();
		Assert.NotNull(GameObject.Find("ZombieSoldierLoot"));
		Assert.NotNull(GameObject.Find("ZombiePolicemanLoot"));
		Assert.NotNull(GameObject.Find("ZombieNurceLoot"));
		Assert.Null(GameObject.Find("ZombieCivil0Loot"));
		Assert.Equal(3, Kills);
	}

	[Fact]
	public void AnExplosionKillsAtOnceAndCountsOneKill()
	{
		GameObject zombie = Stage().ZombiesCivil[1];
		// Explode deactivates the zombie within one frame and counts one kill with loot;
		// re-placing it afterwards adds no kill within 0.5 s.
		Place(zombie, new Vector3(0, 0, 5)).Explode();
		Host.Frame();
		Assert.False(zombie.activeSelf);
		Assert.Equal(1, Kills);
		Assert.NotNull(GameObject.Find("ZombieCivil1Loot"));
		Place(zombie, new Vector3(0, 0, 5));
		Host.Wait(0.5f);
		Assert.Equal(1, Kills);
	}

	/// <summary>A zombie of the stage driven by EnemyControlNew instead, with the same parts.</summary>
	static EnemyControlNew NewZombie(RespawnBegin respawn)
	{
		GameObject zombie = respawn.ZombiePoliceman;
		EnemyControl old = zombie.GetComponent<EnemyControl>();
		// The old controller is disabled so that only EnemyControlNew drives the zombie.
		old.enabled = false;
		EnemyControlNew control = zombie.AddComponent<EnemyControlNew>();
		// Each public field declared on EnemyControlNew is copied from the EnemyControl field of
		// the same name; a name absent there makes GetField return null and the copy throw.
		foreach (FieldInfo f in typeof(EnemyControlNew).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			f.SetValue(control, typeof(EnemyControl).GetField(f.Name).GetValue(old));
		// The communicator starts far off at (50, 0, 50), so a drop shows up as a move to the
		// zombie's height plus one.
		Scenes.Make("Acomunicator", new Vector3(50, 0, 50), null);
		Place(zombie, new Vector3(0, 0, 5));
		return control;
	}

	[Fact]
	public void TheTenthKillOfANewZombieDropsTheCommunicatorInsteadOfLoot()
	{
		EnemyControlNew control = NewZombie(Stage());
		Host.Wait(1);
		Assert.InRange(control.transform.position.z, 4.4f, 4.6f);
		// Presetting Kills to 9 makes this death the tenth, which moves the communicator instead
		// of spawning the policeman's loot.
		Kills = 9;
		control.ActiveBlood();
		Host.Frame();
		Assert.Equal(10, Kills);
		Assert.True(control.isDead());
		Assert.Equal(control.transform.position.y + 1, GameObject.Find("Acomunicator").transform.position.y);
		Assert.Null(GameObject.Find("ZombiePolicemanLoot"));
	}

	[Fact]
	public void AKnockedDownNewZombieStandsAgain()
	{
		EnemyControlNew control = NewZombie(Stage());
		control.Hit4();
		Host.Frame();
		Animator animator = control.GetComponent<Animator>();
		Assert.False(animator.GetBool("Life"));
		// Six seconds after Hit4 the new controller has the zombie standing again.
		Host.Wait(6);
		Assert.True(animator.GetBool("Life"));
	}

	[Fact]
	public void FromMissionTwoTheCommunicatorStaysAndTheLootDrops()
	{
		// With Mission 2 saved, the tenth kill leaves the communicator at z 50 and drops no loot,
		// and a later kill with Kills at 3 drops the loot.
		PlayerPrefs.SetInt("Mission", 2);
		PlayerPrefs.SetInt("Life", 100);
		EnemyControlNew control = NewZombie(Stage());
		Kills = 9;
		control.ActiveBlood();
		Host.Frame();
		Assert.Equal(50, GameObject.Find("Acomunicator").transform.position.z);
		Assert.Null(GameObject.Find("ZombiePolicemanLoot"));
		Kills = 3;
		control.ActiveBlood();
		Host.Frame();
		Assert.NotNull(GameObject.Find("ZombiePolicemanLoot"));
	}
}
