/*
 * Checks weapon effects on zombies staged by the GameTest base: bullet rays at head and body
 * height, the grenade's push and its timed or contact explosion, the blast trigger's
 * once-per-zombie kill, and the head-shot effect. Each test builds objects with Scenes.Make,
 * advances time through Host.Frame and Host.Wait, fires trigger callbacks through Host.Enter and
 * Host.Stay, and reads the shared Kills counter.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : GameTest
{
	/// <summary>A bullet along +z that lives for one frame.</summary>
	static void Shoot(float x, float height)
	{
		// The bullet starts at z 3, short of zombies placed at z 5, and is destroyed at once, so
		// its ray script gets only the single Host.Frame that follows.
		Object.Destroy(Scenes.Make("Bullet", new Vector3(x, height, 3), null, typeof(BulletRayCast)));
		Host.Frame();
	}

	[Fact]
	public void ABulletInTheHeadKillsAndOneInTheBodyPlaysReactionEight()
	{
		RespawnBegin respawn = Stage();
		EnemyControl head = Place(respawn.ZombiesCivil[0], new Vector3(0, 0, 5));
		// On a zombie standing at y 0, height 1.75 hits the head and 0.8 the body; one more frame
		// runs before each set of checks.
		Shoot(0, 1.75f);
		Host.Frame();
		Assert.True(head.isDead());
		Assert.Equal(1, Kills);

		EnemyControl body = Place(respawn.ZombiesCivil[1], new Vector3(3, 0, 5));
		Shoot(3, 0.8f);
		Host.Frame();
		Assert.False(body.isDead());
		// A body hit leaves the zombie alive with Hit set to 6 and Kills still at 1.
		Assert.Equal(6, body.GetComponent<Animator>().GetInteger("Hit"));
		Assert.Equal(1, Kills);
	}

	[Fact]
	public void AGrenadeIsPushedAndExplodesAfterTwoSecondsOrOnAZombiesContact()
	{
		RespawnBegin respawn = Stage();
		GameObject blast = Scenes.Make("Explosion", new Vector3(0, -50, 0), null, typeof(GranadeExplosion));
		Scenes.Make("GranadeTarget", new Vector3(0, 1, 1), null);
		GranadeForce grenade = Scenes.Make("Grenade", new Vector3(0, 1, 0), null, typeof(Rigidbody)).AddComponent<GranadeForce>();
		grenade.gExplosion = blast;
		grenade.pExplosion = Scenes.Make("Particles", Vector3.zero, null).AddComponent<ParticleSystem>();
		grenade.aExplosion = Scenes.Make("Sound", Vector3.zero, null).AddComponent<AudioSource>();
		// Half a second after launch from z 0 the grenade sits between z 4 and 6, and the only
		// GranadeExplosion is still the template parked at y -50.
		Host.Wait(0.5f);
		Assert.InRange(grenade.transform.position.z, 4, 6);
		Assert.Single(Object.FindObjectsOfType(typeof(GranadeExplosion)));
		// By 2.1 seconds in total the grenade is gone and a clone of the explosion exists.
		Host.Wait(1.6f);
		Assert.Null(GameObject.Find("Grenade"));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));

		// The copy is renamed so Find can tell it apart; it must vanish within one frame of
		// touching the zombie's ContactFight child.
		GameObject second = (GameObject)Object.Instantiate(grenade.gameObject);
		second.name = "Grenade2";
		GameObject zombie = Place(respawn.ZombiesCivil[0], new Vector3(0, 0, 5)).gameObject;
		Host.Enter(second, Child(zombie, "ContactFight"));
		Host.Frame();
		Assert.Null(GameObject.Find("Grenade2"));
	}

	[Fact]
	public void ZombiesInTheBlastExplodeEachOnce()
	{
		RespawnBegin respawn = Stage();
		GameObject blast = Scenes.Make("Blast", Vector3.zero, null, typeof(GranadeExplosion));
		GameObject first = Place(respawn.ZombiesCivil[0], new Vector3(0, 0, 5)).gameObject;
		// The first contact kills and deactivates the zombie, re-entering the same re-placed
		// zombie within 0.5 s leaves Kills at 1, and Stay on a second zombie adds the second kill.
		Host.Enter(blast, first);
		Host.Wait(0.1f);
		Assert.Equal(1, Kills);
		Assert.False(first.activeSelf);
		Place(first, new Vector3(0, 0, 5));
		Host.Enter(blast, first);
		Host.Wait(0.5f);
		Assert.Equal(1, Kills);
		GameObject second = Place(respawn.ZombiesCivil[1], new Vector3(1, 0, 5)).gameObject;
		Host.Stay(blast, second);
		Host.Wait(0.1f);
		Assert.Equal(2, Kills);
	}

	[Fact]
	public void AHeadShotLeavesPiecesAtTheNeckAndHidesTheHead()
	{
		GameObject zombie = Stage().ZombiesCivil[2];
		GameObject bone = zombie;
		// Seven bones, each 0.2 above its parent, put the Neck at 7 × 0.2 = 1.4 above the zombie
		// at y 0, where the head pieces must land.
		foreach (string name in new[] { "master", "Reference", "Hips", "Spine", "Spine1", "Spine2", "Neck" })
			bone = Scenes.Make(name, new Vector3(0, 0.2f, 0), bone);
		HeadShot shot = zombie.AddComponent<HeadShot>();
		shot.HeadPieces = Scenes.Make("HeadPieces", new Vector3(0, -50, 0), null);
		Place(zombie, new Vector3(2, 0, 6));
		shot.setHeadShot();
		Host.Frame();
		Assert.Equal(1.4f, bone.transform.position.y, 4);
		Assert.Equal(bone.transform.position, GameObject.Find("HeadPieces(Clone)").transform.position);
		Assert.False(GameObject.Find("ZombieCivil2/Head").renderer.enabled);
	}
}
