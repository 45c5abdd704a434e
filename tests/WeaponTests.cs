/*
 * Checks guns and rockets in the race scene by stepping frames and reading ammunitionGun, the
 * rocket and explosion objects, and wheel smoke. RaycastAll here reports only colliders within 1
 * unit of the ray segment. Moving car0 out to x 50 is therefore expected to take it out of the
 * shot.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : Play {
	[Fact]
	public void AnOpponentFiresAtThePlayerAndThePlayerFromTheFireZone () {
		Type ("scene race", "frames 7");
		tankGunRay gun = Get<tankGunRay> ("car1");
		// car1 spends one round at frame 8. The next shot comes only after the rocket hit plus 82
		// frames and then 3 more, leaving 3 rounds.
		Assert.Equal (5, gun.ammunitionGun);
		Type ("frames 1");
		Assert.Equal (4, gun.ammunitionGun);
		Type ("frames 15", "trigger rocket(Clone) car0", "frames 82");
		Assert.Equal (4, gun.ammunitionGun);
		Type ("frames 3");
		Assert.Equal (3, gun.ammunitionGun);
		Get<Transform> ("car0").position = new Vector3 (50, 0, 0);
		Type ("frames 110");
		Assert.Equal (3, gun.ammunitionGun);
		Type ("hold 1200 100 1");
		Assert.Equal (4, Get<tankGunRay> ("car0").ammunitionGun);
		Assert.True (GameObject.Find ("bolt(Clone)"));
		Type ("frames 110");
		Assert.Equal (4, Get<tankGunRay> ("car0").ammunitionGun);
	}

	[Fact]
	public void NoShotWithoutAPlayerAheadOrWithoutAmmunition () {
		Type ("scene race");
		Get<tankGunRay> ("car1").ammunitionGun = 0;
		Type ("frames 120");
		Assert.Null (GameObject.Find ("rocket(Clone)"));
		Assert.Equal (5, Get<tankGunRay> ("car2").ammunitionGun);
	}

	[Fact]
	public void AnAmmunitionCrateAddsFiveOnceASecond () {
		// The second crate is ignored. One more crate after 50 frames adds 5, making 15.
		Type ("scene race", "trigger car0 ammunition", "trigger car0 ammunition");
		tankGunRay gun = Get<tankGunRay> ("car0");
		Assert.Equal (10, gun.ammunitionGun);
		Type ("frames 50", "trigger car0 ammunition");
		Assert.Equal (15, gun.ammunitionGun);
	}

	[Fact]
	public void ARocketFliesToThePlayerAndIsGoneAfterThreeSeconds () {
		Type ("scene race", "frames 10");
		Transform player = Get<Transform> ("car0");
		Assert.Same (player, RocketGunRay.myTransform);
		GameObject rocket = GameObject.Find ("rocket(Clone)");
		float before = Vector3.Distance (rocket.transform.position, player.position);
		Type ("frames 5");
		Assert.True (Vector3.Distance (rocket.transform.position, player.position) < before - 1);
		Type ("frames 150");
		// A destroyed object converts to false, so this checks that the rocket is gone.
		Assert.False (rocket);
	}

	[Fact]
	public void ARocketContactInTheFirstFifthOfASecondOnlyClearsTheTarget () {
		Type ("scene race", "frames 9");
		GameObject rocket = GameObject.Find ("rocket(Clone)");
		// Contact at frame 9 only nulls the static target. The rocket survives and explodes on a
		// later trigger.
		rocket.SendMessage ("OnTriggerEnter", Get<Collider> ("car0"));
		Assert.Null (RocketGunRay.myTransform);
		Type ("frames 1");
		Assert.True (rocket);
		Assert.Null (GameObject.Find ("explosion(Clone)"));
		Type ("frames 10", "trigger rocket(Clone) car0");
		Assert.False (rocket);
		Assert.True (GameObject.Find ("explosion(Clone)"));
	}

	[Fact]
	public void WheelSmokeIsHalfTheSlipOver1Point5 () {
		Type ("scene race", "frames 1");
		WheelCollider wheel = Get<WheelCollider> ("car0 wheel2");
		ParticleEmitter smoke = wheel.GetComponent<wheelSlip> ().SlipPrefab.particleEmitter;
		// After rpm come the forward and sideways slips. The smoke is half the larger slip's size
		// once it passes 1.5: 3 gives 1.5, -4 gives 2, and 1.5 in both gives 0.
		Type ("wheels car0 0 0 3", "frames 1");
		Assert.Equal (1.5f, smoke.maxSize);
		Type ("wheels car0 0 -4 0", "frames 1");
		Assert.Equal (2, smoke.maxSize);
		Type ("wheels car0 0 1.5 1.5", "frames 1");
		Assert.Equal (0, smoke.maxSize);
	}
}
