/*
 * Each test builds a match or loads a scene through the base class, sets tank fields or input
 * axes, advances time with Run, then checks saved PlayerPrefs, tank fields, object positions or
 * the active scene name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : Game {

	/// <summary>
	/// Deaths by index, one at a time: the match goes on until the last listed death, each death is
	/// ranked (first of four is 4th) and the winning team and the survivor's 1st place are saved.
	/// </summary>
	[Theory]
	[InlineData (4, "0112", "03", 1, 0)]
	[InlineData (4, "0112", "023", 1, 2)]
	[InlineData (4, "0123", "102", 3, 4)]
	[InlineData (4, "0123", "210", 3, 4)]
	[InlineData (3, "312", "20", 1, 2)]
	[InlineData (2, "21", "1", 2, 1)]
	[InlineData (2, "21", "0", 1, 2)]
	public void FinishRules (int players, string teams, string deaths, int winnerTeam, int first) {
		// Each digit of teams becomes one player's team, so "0112" gives teams {0, 1, 1, 2}.
		GameController gc = Match (players, teams.Select (t => t - '0').ToArray ());
		for (int k = 0; k < deaths.Length; k++) {
			Assert.False (gc.Finish.activeSelf);
			// Death digits index gc.player from 0, while the RankOfPlayer keys count from 1, hence
			// the +1 below.
			gc.player [deaths [k] - '0'].hp = 0;
			Run (0.1f);
			// The k-th death is ranked players - k: of four players, the first death is 4th and
			// the second is 3rd.
			Assert.Equal (players - k, PlayerPrefs.GetInt ("RankOfPlayer" + (deaths [k] - '0' + 1)));
		}
		Assert.True (gc.Finish.activeSelf);
		Assert.Equal (winnerTeam, PlayerPrefs.GetInt ("WinnerTeam"));
		// first is 0 where more than one player survives; for "0112" with deaths "03", players 1
		// and 2 of team 1 both live, so no single 1st place is checked.
		if (first > 0) {
			Assert.Equal (1, PlayerPrefs.GetInt ("RankOfPlayer" + first));
		}
	}

	[Fact]
	public void BothLastTanksDyingTogetherAreRankedByNumberAndTeamModeLoadsTeamResults () {
		PlayerPrefs.SetInt ("isTeam", 1);
		GameController gc = Match (2, 1, 2);
		gc.player [0].hp = 0;
		gc.player [1].hp = 0;
		Run (0.1f);
		// Sorting makes the check order-free: players 1 and 2 must hold ranks 1 and 2 in either
		// order, while RankOfPlayer0 must read 0.
		Assert.Equal (new [] { 0, 1, 2 }, new [] { 0, 1, 2 }.Select (n => PlayerPrefs.GetInt ("RankOfPlayer" + n)).OrderBy (r => r));
		Run (2);
		Assert.Equal ("Result(Team)", Scene ());
	}

	[Fact]
	public void APartlySpentMagazineNeverRefills () {
		TankController p1 = Match (2).player [0];
		Input.Set ("Fire1_1", 1);
		Run (0.4f);
		Input.Set ("Fire1_1", 0);
		Run (5);
		// Holding fire for 0.4 s and then waiting 5 s must leave nob at 4.
		Assert.Equal (4, p1.nob);
	}

	[Fact]
	public void AHealAreaCountsOnlyWhileTheTankIsHurt () {
		TankController p2 = Match (2).player [1];
		p2.transform.position = GameObject.Find ("Barrier_Heal").transform.position;
		Input.Set ("Horizontal_2", 1);
		Run (1.5f);
		// After 1.5 s on the heal area at full health, hp stays 10.
		Assert.Equal (10, p2.hp);
		p2.hp = 9;
		Run (0.95f);
		// Once hurt, 0.95 s is not enough to heal, but 1.05 s in total is.
		Assert.Equal (9, p2.hp);
		Run (0.1f);
		Assert.Equal (10, p2.hp);
	}

	[Fact]
	public void AWarpSendsAgainOnceTheBulletHasLeft () {
		Match (2);
		Transform warpA = GameObject.Find ("Barrier_WarpA").transform, warpB = GameObject.Find ("Barrier_WarpB").transform;
		Input.Set ("Fire1_1", 1);
		Run (0.4f);
		GameObject[] bullets = GameObject.FindGameObjectsWithTag ("Bullet");
		bullets [0].transform.position = warpA.position;
		Run (0.2f);
		bullets [1].transform.position = warpB.position;
		Run (1 / 60f);
		// One frame after bullet 1 reaches warp B, it must be at x -1.5, while bullet 0, sent
		// earlier, stays at x 7.
		Assert.Equal (-1.5f, bullets [1].transform.position.x);
		Assert.Equal (7, bullets [0].transform.position.x);
	}

	[Fact]
	public void TheFieldWrapsAtEachEdge () {
		PlayerPrefs.SetInt ("PlayerNumber", 2);
		Load ("Stage1");
		Run (0.1f);
		Transform tank = GameObject.FindGameObjectWithTag ("Player").transform;
		foreach (Vector2 edge in new [] { new Vector2 (8.5f, 0), new Vector2 (-8.5f, 0), new Vector2 (0, 5.5f), new Vector2 (0, -5.5f) }) {
			tank.position = edge;
			Run (1 / 60f);
			// Crossing an edge lands the tank on the opposite side: x 8.5 becomes -7.5 (8.5 * 15 /
			// 17), and y 5.5 becomes -4.5 (5.5 * 9 / 11).
			Assert.Equal (-edge.x * 15 / 17, tank.position.x, 3);
			Assert.Equal (-edge.y * 9 / 11, tank.position.y, 3);
		}
	}

	[Fact]
	public void StageButtonsTakePlayerOnesFireARandomListAndCursorBounds () {
		Load ("StageSelect");
		Input.Set ("Horizontal_3", 1);
		Run (1.5f);
		// After holding right for 1.5 s, Cursor3 stops at x 8.
		Assert.Equal (8, GameObject.Find ("Cursor3").transform.position.x);
		Input.Set ("Horizontal_3", 0);
		Input.Set ("Horizontal_4", -1);
		Input.Set ("Vertical_4", 1);
		Run (20 / 60f);
		Input.Set ("Horizontal_4", 0);
		Input.Set ("Vertical_4", 0);
		Press ("Fire1_4");
		// Player 4's cursor, moved left and up for 20 frames and then fired, must pick Stage1 or
		// Stage2 and open Asobikata.
		Assert.Contains (PlayerPrefs.GetString ("StageName"), new [] { "Stage1", "Stage2" });
		Assert.Equal ("Asobikata", Scene ());
		Load ("StageSelect");
		Press ("Fire1_1");
		// Player 1 firing without moving picks Stage1.
		Assert.Equal ("Stage1", PlayerPrefs.GetString ("StageName"));
	}
}
