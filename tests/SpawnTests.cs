using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnTests : GameTest
{
	static bool Near(GameObject zombie, GameObject point) { return Vector3.Distance(zombie.transform.position, point.transform.position) < 1; }

	static int Active(GameObject[] zombies) { return zombies.Count(z => z.activeSelf); }

	[Theory]
	[InlineData(0, 0, 100, 10, "ZombieSoldier")]
	[InlineData(30, 0, 50, 9, "ZombiePoliceman")]
	[InlineData(30, 12, 50, 30, "ZombieNurce")]
	[InlineData(30, 12, 100, 0, "ZombieCivil0")]
	public void OnceTheDoorOpensASpecialZombieByNeedTakesPointZeroAndCivilZombiesFillTheRest(int machine, int pistol, int life, int kills, string first)
	{
		RespawnBegin respawn = Stage();
		Player.GetComponent<PlayerMachineAmmo>().iReload = machine;
		Player.GetComponent<PlayerPistolAmmo>().iReload = pistol;
		Player.GetComponent<PlayerHealth>().SetLife(life);
		Kills = kills;
		Host.Wait(2.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Host.Enter(GameObject.Find("DoorFront"), Player);
		Host.Wait(1.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Host.Wait(0.6f);
		GameObject zombie = GameObject.Find(first);
		Assert.True(Near(zombie, respawn.PointRespawn[0]));
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Assert.Equal(first == "ZombieCivil0" ? 4 : 3, Active(respawn.ZombiesCivil));
		Assert.True(Near(respawn.ZombiesCivil[0], respawn.PointRespawn[first == "ZombieCivil0" ? 0 : 1]));
		Host.Frame();
		Assert.Equal(kills >= 10, zombie.GetComponent<Animator>().GetBool("Run"));
	}

	[Fact]
	public void AnAreaFillsItsPointsAfterThePlayerEntersAndAgainWhenItsZombiesAreGone()
	{
		RespawnBegin begin = Stage();
		Respawn area = Scenes.Make("Area", Vector3.zero, null).AddComponent<Respawn>();
		area.ZombieSoldier = begin.ZombieSoldier;
		area.ZombiePoliceman = begin.ZombiePoliceman;
		area.ZombieNurce = begin.ZombieNurce;
		area.ZombiesCivil = begin.ZombiesCivil;
		area.PointRespawn = begin.PointRespawn;
		Host.Wait(0.5f);
		Assert.Equal(0, Active(begin.ZombiesCivil));
		Host.Enter(area.gameObject, Player);
		Host.Frame();
		Assert.True(area.isDanger());
		Assert.InRange(Active(begin.ZombiesCivil), 2, 3);
		Assert.Contains(begin.PointRespawn, p => begin.ZombiesCivil.Any(z => z.activeSelf && Near(z, p)));
		foreach (GameObject zombie in begin.ZombiesCivil)
			zombie.SetActive(false);
		Host.Frame();
		Assert.InRange(Active(begin.ZombiesCivil), 2, 3);
	}

	[Fact]
	public void AfterTwoKillsThePoolWakesAndADeadZombieComesBackAtARandomPoint()
	{
		RespawnBegin begin = Stage();
		ReActiveZombies pool = Scenes.Make("Pool", Vector3.zero, null).AddComponent<ReActiveZombies>();
		pool.Zombies = begin.ZombiesCivil.Concat(new[] { begin.ZombiePoliceman }).ToArray();
		Host.Wait(0.5f);
		Assert.Equal(0, Active(pool.Zombies));
		Kills = 2;
		Host.Frame();
		Assert.Equal(5, Active(pool.Zombies));
		EnemyControl dead = pool.Zombies[0].GetComponent<EnemyControl>();
		dead.Explode();
		Host.Frame();
		Assert.False(dead.gameObject.activeSelf);
		Host.Wait(1);
		Assert.True(dead.gameObject.activeSelf);
		Assert.False(dead.isRespawn());
		Assert.Contains(begin.PointRespawn.Skip(1), p => Near(dead.gameObject, p));
	}

	[Fact]
	public void AfterTwoKillsEndlessWavesPlaceZombiesUpToTheCap()
	{
		RespawnBegin begin = Stage();
		RespawnZombiesInfinityWave waves = Scenes.Make("Waves", Vector3.zero, null).AddComponent<RespawnZombiesInfinityWave>();
		waves.Zombies = begin.ZombiesCivil;
		waves.iTotalNumberZombiesScene = 2;
		waves.fTimeRespawn = 1;
		Host.Wait(2);
		Assert.Equal(0, Active(begin.ZombiesCivil));
		Kills = 2;
		Host.Wait(0.5f);
		Assert.Equal(2, Active(begin.ZombiesCivil));
		Assert.True(begin.ZombiesCivil.Take(2).All(z => begin.PointRespawn.Skip(1).Any(p => Near(z, p))));
		Host.Wait(2);
		Assert.Equal(2, Active(begin.ZombiesCivil));
	}

	[Fact]
	public void AfterFourKillsZombiesArePlacedPointByPointAndNumbered()
	{
		RespawnBegin begin = Stage();
		RespawnZombiePrefab spawner = Scenes.Make("RespawnZombiePrefab", Vector3.zero, null).AddComponent<RespawnZombiePrefab>();
		spawner.Zombie = begin.ZombiesCivil.Take(3).ToArray();
		spawner.LocalRespawn = begin.PointRespawn.Take(3).ToArray();
		spawner.fTimeRespawn = 1;
		foreach (GameObject zombie in spawner.Zombie)
			zombie.AddComponent<RenameGameObject>();
		for (int i = 0; i < 3; i++)
			Scenes.Tagged("Crate", Scenes.Make("Crate", Vector3.zero, null));
		Scenes.Make("Names", Vector3.zero, null).AddComponent<RenameObjects>().tag = "Crate";
		Kills = 3;
		Host.Wait(1);
		Assert.Equal(0, Active(spawner.Zombie));
		Kills = 4;
		Host.Wait(1);
		Assert.Equal(3, spawner.CountRespawn());
		for (int i = 0; i < 3; i++)
		{
			Assert.True(Near(spawner.Zombie[i], spawner.LocalRespawn[i]));
			Assert.Equal("ZombieCivil" + i + (i + 1), spawner.Zombie[i].name);
		}
		Assert.Equal(new[] { "Crate1", "Crate2", "Crate3" }, GameObject.FindGameObjectsWithTag("Crate").Select(c => c.name));
	}

	[Fact]
	public void AfterSixKillsARespawnedZombieRunsDeathsAreLoggedOnceAndTheRespawnFlagIsSetAndCleared()
	{
		RespawnBegin begin = Stage();
		GameObject zombie = begin.ZombiesCivil[0];
		zombie.AddComponent<RespawnZombieBasic>();
		Kills = 6;
		Place(zombie, new Vector3(0, 0, 5)).Explode();
		Host.Frame();
		Place(zombie, new Vector3(0, 0, 5));
		Host.Frame();
		Assert.True(zombie.GetComponent<Animator>().GetBool("Run"));
		Assert.Equal(5, zombie.GetComponent<EnemyControl>().speed);

		Scenes.Make("Wave", Vector3.zero, null).AddComponent<WaveRespawnZombie>().Zombies = begin.ZombiesCivil.Skip(1).ToArray();
		Place(begin.ZombiesCivil[1], new Vector3(2, 0, 5)).Death();
		Host.Wait(1);
		Assert.Single(Host.log, line => line.StartsWith("ZombieCivil1 is dead"));

		TimeRespawn timer = Scenes.Make("Timer", Vector3.zero, null).AddComponent<TimeRespawn>();
		Host.Frame();
		Assert.True(timer.isRespawn());
		timer.setRespawn();
		Assert.False(timer.isRespawn());
		Host.Frame();
		Assert.True(timer.isRespawn());
	}
}
