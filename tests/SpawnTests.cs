/*
 * Opens Stage0 and checks the spawners that move pooled zombies onto respawn points: the stage's
 * door-started RespawnBegin, player-entered Respawn areas, the ReActiveZombies pool, endless
 * waves, the point-by-point prefab spawner and smaller respawn helpers. No zombie is created;
 * tests only read activeSelf and distance to the points. Kills writes the GameMaster counter that
 * several spawners wait on, Corpse makes a dead and inactive zombie before a spawner runs, and
 * Failed scans the host log for lines starting with "Exception".
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class SpawnTests : GameTest
{
	/// <summary>
	/// A zombie counts as on a point when it is less than one unit away.
	/// </summary>
	static bool Near(GameObject zombie, GameObject point) { return Vector3.Distance(zombie.transform.position, point.transform.position) < 1; }

	static int Active(GameObject[] zombies) { return zombies.Count(z => z.activeSelf); }

	/// <summary>A zombie killed and then blown up: dead, and put away.</summary>
	static void Corpse(GameObject zombie)
	{
		// The zombie is placed at z 30, then killed and blown up, and one frame lets the explosion
		// put it away.
		EnemyControl control = Place(zombie, new Vector3(0, 0, 30));
		control.Death();
		control.Explode();
		Host.Frame();
	}

	static bool Failed { get { return Host.log.Any(line => line.StartsWith("Exception")); } }

	/// <summary>
	/// Columns are machine reload, pistol reload, life, kills and the zombie expected on point
	/// zero. Row one with an empty machine gun gets ZombieSoldier even with an empty pistol; row
	/// two with an empty pistol gets ZombiePoliceman even at life 50; row three with both loaded
	/// and life 50 gets ZombieNurce; row four with full life gets a civil.
	/// </summary>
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
		// Nothing spawns in 2.5 s before the door is entered, and nothing within 1.5 s after; the
		// four zombies appear by 2.1 s.
		Host.Wait(2.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Host.Enter(GameObject.Find("DoorFront"), Player);
		Host.Wait(1.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Host.Wait(0.6f);
		GameObject zombie = GameObject.Find(first);
		Assert.True(Near(zombie, respawn.PointRespawn[0]));
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Enemy").Length);
		// With a special on point zero, the civils fill the other three points, so ZombieCivil0
		// moves to point 1.
		Assert.Equal(first == "ZombieCivil0" ? 4 : 3, Active(respawn.ZombiesCivil));
		Assert.True(Near(respawn.ZombiesCivil[0], respawn.PointRespawn[first == "ZombieCivil0" ? 0 : 1]));
		Host.Frame();
		// Only rows with ten or more kills, the first and third, expect the special to run.
		Assert.Equal(kills >= 10, zombie.GetComponent<Animator>().GetBool("Run"));
	}

	[Fact]
	public void ADeadCivilZombieLeavesItsPointEmptyAndThePlacedOnesAreNotMovedAgain()
	{
		RespawnBegin respawn = Stage();
		// Civil 1 is dead before the door opens, so the wave leaves point 1 empty while civils 0,
		// 2 and 3 take their own points.
		Corpse(respawn.ZombiesCivil[1]);
		Host.Enter(GameObject.Find("DoorFront"), Player);
		Host.Wait(2.1f);
		Assert.False(respawn.ZombiesCivil[1].activeSelf);
		foreach (int i in new[] { 0, 2, 3 })
			Assert.True(Near(respawn.ZombiesCivil[i], respawn.PointRespawn[i]));
		// One more frame must not move civil 0 off point zero.
		Host.Frame();
		Assert.True(Near(respawn.ZombiesCivil[0], respawn.PointRespawn[0]));
	}

	/// <summary>
	/// Builds a Respawn area that shares the stage's special zombies but uses the given civils and
	/// points.
	/// </summary>
	static Respawn Area(RespawnBegin begin, GameObject[] civils, GameObject[] points)
	{
		Respawn area = Scenes.Make("Area", Vector3.zero, null).AddComponent<Respawn>();
		area.ZombieSoldier = begin.ZombieSoldier;
		area.ZombiePoliceman = begin.ZombiePoliceman;
		area.ZombieNurce = begin.ZombieNurce;
		area.ZombiesCivil = civils;
		area.PointRespawn = points;
		return area;
	}

	/// <summary>Puts an area in the stage, runs its first frame and lets the player in.</summary>
	static void Enter(Respawn area)
	{
		// The first frame runs the area's setup before the player enters it.
		Host.Frame();
		Host.Enter(area.gameObject, Player);
	}

	[Fact]
	public void AnAreaFillsItsPointsAfterThePlayerEntersAndAgainWhenItsZombiesAreGone()
	{
		RespawnBegin begin = Stage();
		Respawn area = Area(begin, begin.ZombiesCivil, begin.PointRespawn);
		// The area places nothing before the player enters.
		Host.Wait(0.5f);
		Assert.Equal(0, Active(begin.ZombiesCivil));
		Host.Enter(area.gameObject, Player);
		Host.Frame();
		Assert.True(area.isDanger());
		Assert.InRange(Active(begin.ZombiesCivil), 2, 4);
		Assert.Contains(begin.PointRespawn, p => begin.ZombiesCivil.Any(z => z.activeSelf && Near(z, p)));
		// Once every civil is inactive, the next frame fills the points again.
		foreach (GameObject zombie in begin.ZombiesCivil)
			zombie.SetActive(false);
		Host.Frame();
		Assert.InRange(Active(begin.ZombiesCivil), 2, 4);
	}

	[Fact]
	public void AnAreaWithTwoCivilZombiesFillsItsPointsWithoutHanging()
	{
		RespawnBegin begin = Stage();
		// Only two civils for four points; the frame runs on a task bounded at 5000 ms so a hang
		// fails the test instead of blocking it.
		Enter(Area(begin, begin.ZombiesCivil.Take(2).ToArray(), begin.PointRespawn));
		Assert.True(Task.Run(() => Host.Frame()).Wait(5000));
		Assert.Equal(2, Active(begin.ZombiesCivil));
	}

	[Fact]
	public void AnAreaRerollsPastADeadCivilZombie()
	{
		RespawnBegin begin = Stage();
		Corpse(begin.ZombiesCivil[1]);
		Corpse(begin.ZombiesCivil[2]);
		// Civils 1 and 2 are dead, and the four points repeated ten times give 40 entries, so the
		// area has room to skip past the dead ones and still place civils 0 and 3.
		Enter(Area(begin, begin.ZombiesCivil, Enumerable.Repeat(begin.PointRespawn, 10).SelectMany(p => p).ToArray()));
		Host.Frame();
		Assert.True(begin.ZombiesCivil[0].activeSelf && begin.ZombiesCivil[3].activeSelf);
	}

	[Fact]
	public void AfterAWaveWithAnEmptyPointTheAreaPlacesASpecialAgain()
	{
		RespawnBegin begin = Stage();
		// An empty machine gun makes ZombieSoldier the special.
		Player.GetComponent<PlayerMachineAmmo>().iReload = 0;
		Corpse(begin.ZombiesCivil[1]);
		Enter(Area(begin, begin.ZombiesCivil.Take(2).ToArray(), begin.PointRespawn));
		Host.Frame();
		Assert.True(begin.ZombieSoldier.activeSelf);
		// With civil 1 dead and only civils 0 and 1 given, the wave places the soldier and no
		// civil.
		Assert.Equal(0, Active(begin.ZombiesCivil));
		begin.ZombieSoldier.SetActive(false);
		Host.Frame();
		Assert.True(begin.ZombieSoldier.activeSelf);
	}

	static ReActiveZombies Pool(GameObject[] zombies)
	{
		// Builds a pool with a one-second interval and checks that it stays idle with no kills,
		// then wakes every zombie within 0.1 s of the count reaching two.
		ReActiveZombies pool = Scenes.Make("Pool", Vector3.zero, null).AddComponent<ReActiveZombies>();
		pool.Zombies = zombies;
		pool.fTimeRespawn = 1;
		Host.Wait(0.5f);
		Assert.Equal(0, Active(pool.Zombies));
		Kills = 2;
		Host.Wait(0.1f);
		Assert.Equal(zombies.Length, Active(pool.Zombies));
		return pool;
	}

	[Fact]
	public void AfterTwoKillsThePoolWakesAndADeadZombieComesBackAtARandomPointOnceTheIntervalIsOver()
	{
		RespawnBegin begin = Stage();
		ReActiveZombies pool = Pool(begin.ZombiesCivil);
		EnemyControl dead = pool.Zombies[1].GetComponent<EnemyControl>();
		dead.Explode();
		Host.Frame();
		Assert.False(dead.gameObject.activeSelf);
		// The zombie stays away at 0.5 s and is back once the full one-second interval has passed.
		Host.Wait(0.5f);
		Assert.False(dead.gameObject.activeSelf);
		Host.Wait(0.5f);
		Assert.True(dead.gameObject.activeSelf);
		Assert.False(dead.isRespawn());
		// The returned zombie stands on one of points 1 to 3, never on point zero, and the respawn
		// flag is already cleared.
		Assert.Contains(begin.PointRespawn.Skip(1), p => Near(dead.gameObject, p));
		Assert.False(Failed);
	}

	[Fact]
	public void ADeadZombiePastThePoolCountSendsTheCursorBackToTheStart()
	{
		RespawnBegin begin = Stage();
		// The policeman is the fifth pool member, index 4, one past the four civils.
		ReActiveZombies pool = Pool(begin.ZombiesCivil.Concat(new[] { begin.ZombiePoliceman }).ToArray());
		pool.Zombies[4].GetComponent<EnemyControl>().Explode();
		Host.Wait(2);
		// After the index 4 zombie returns, blowing up index 0 must still bring it back within one
		// interval.
		pool.Zombies[0].GetComponent<EnemyControl>().Explode();
		Host.Wait(1);
		Assert.True(pool.Zombies[0].activeSelf);
	}

	[Fact]
	public void AfterTwoKillsEndlessWavesPlaceZombiesUpToTheCap()
	{
		RespawnBegin begin = Stage();
		RespawnZombiesInfinityWave waves = Scenes.Make("Waves", Vector3.zero, null).AddComponent<RespawnZombiesInfinityWave>();
		waves.Zombies = begin.ZombiesCivil;
		// At most two zombies at a time, one per second of interval.
		waves.iTotalNumberZombiesScene = 2;
		waves.fTimeRespawn = 1;
		Host.Wait(2);
		Assert.Equal(0, Active(begin.ZombiesCivil));
		Kills = 2;
		// Two kills start the waves: one zombie after 0.5 s, two after 1.1 s, all on points other
		// than zero.
		Host.Wait(0.5f);
		Assert.Equal(1, Active(begin.ZombiesCivil));
		Host.Wait(0.6f);
		Assert.Equal(2, Active(begin.ZombiesCivil));
		Assert.True(begin.ZombiesCivil.Take(2).All(z => begin.PointRespawn.Skip(1).Any(p => Near(z, p))));
		// Two more seconds add none, as the cap of two is reached.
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
		// Three kills are not enough; the spawner only starts at four.
		Kills = 3;
		Host.Wait(1);
		Assert.Equal(0, Active(spawner.Zombie));
		Kills = 4;
		Host.Wait(0.5f);
		for (int i = 0; i < 3; i++)
		{
			Host.Wait(1);
			Assert.Equal(i + 1, spawner.CountRespawn());
			Assert.True(Near(spawner.Zombie[i], spawner.LocalRespawn[i]));
			Assert.Equal("ZombieCivil" + i + (i + 1), spawner.Zombie[i].name);
		}
		// The three tagged crates are expected to come out numbered Crate1 to Crate3.
		Assert.Equal(new[] { "Crate1", "Crate2", "Crate3" }, GameObject.FindGameObjectsWithTag("Crate").Select(c => c.name));
	}

	[Fact]
	public void PastTheFifthPointTheSpawnerGoesOnPlacing()
	{
		RespawnBegin begin = Stage();
		RespawnZombiePrefab spawner = Scenes.Make("RespawnZombiePrefab", Vector3.zero, null).AddComponent<RespawnZombiePrefab>();
		spawner.Zombie = begin.ZombiesCivil.Concat(new[] { begin.ZombiePoliceman, begin.ZombieNurce }).ToArray();
		// Seven zombies and six points, the last two points repeated, with a 0.2 s interval, so
		// 1.5 s covers more than five placements.
		spawner.LocalRespawn = begin.PointRespawn.Concat(begin.PointRespawn.Take(2)).ToArray();
		spawner.fTimeRespawn = 0.2f;
		Kills = 4;
		Host.Wait(1.5f);
		Assert.True(spawner.CountRespawn() > 5);
		Assert.False(Failed);
	}

	[Fact]
	public void AfterSixKillsARespawnedZombieRunsDeathsAreLoggedOnceAndTheRespawnFlagIsSetAndCleared()
	{
		RespawnBegin begin = Stage();
		GameObject zombie = begin.ZombiesCivil[0];
		zombie.AddComponent<RespawnZombieBasic>();
		Kills = 6;
		// After six kills, a zombie that is blown up and placed again is expected to run at speed
		// 5.
		Place(zombie, new Vector3(0, 0, 5)).Explode();
		Host.Frame();
		Place(zombie, new Vector3(0, 0, 5));
		Host.Frame();
		Assert.True(zombie.GetComponent<Animator>().GetBool("Run"));
		Assert.Equal(5, zombie.GetComponent<EnemyControl>().speed);

		Scenes.Make("Wave", Vector3.zero, null).AddComponent<WaveRespawnZombie>().Zombies = begin.ZombiesCivil.Skip(1).ToArray();
		// The wave reports the dead zombie once over a whole second, not every frame.
		Place(begin.ZombiesCivil[1], new Vector3(2, 0, 5)).Death();
		Host.Wait(1);
		Assert.Single(Host.log, line => line.StartsWith("ZombieCivil1 is dead"));

		TimeRespawn timer = Scenes.Make("Timer", Vector3.zero, null).AddComponent<TimeRespawn>();
		Host.Frame();
		Assert.True(timer.isRespawn());
		// setRespawn clears the flag, and the next frame sets it again.
		timer.setRespawn();
		Assert.False(timer.isRespawn());
		Host.Frame();
		Assert.True(timer.isRespawn());
	}
}
