/*
 * Runs a stage's timed enemy schedule and a recurring shop-man appearance. Start picks one
 * coroutine by the shared stage kind; that coroutine picks a table by the shared rotation count
 * and turns each row into a Pump object through RegisterPump, which hands the row's values to
 * Pump.RegisterScheduler and keeps the Pump in arrayOfPump. The coroutine then waits for the
 * table's full length and calls Finish, which destroys every listed pump, tells the game-manager
 * object, stops the shop-man timer and destroys this object. RemovePumpWithID and
 * Delegate_PumpWhenFinish take single pumps out of the same list earlier.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One instance drives one stage run and removes itself at the end, so all of its state lives only
/// as long as that run.
/// </summary>
public class PumpingMachine : MonoBehaviour {

	/// <summary>
	/// Identifies which enemy a Pump is scheduled for; members get implicit values 0 to 24 in
	/// declaration order, so inserting one in the middle renumbers every member after it.
	/// </summary>
	public enum PumpingKindOf
	{
		GreenHead,
		YellowHead,
		RedHead,
		GreenOctopus,
		RedOctopus,
		GreenWorm,
		PurpleJumpMon,
		SkinCannon,
		FlySlime,
		SnowMungchi,
		RockThrower,
		ToothGolem,
		FlyZombie,
		LegFish,
		CrazyDog,
		DrillMan,
		RobotChild,
		Baloon,
		BlackCircle,
		BlackBar,
		GreenBigFoot,
		IronPinPanel,
		IronPinTank,
		RobotBigLeg,
		Topni
	};

	/// <summary>
	/// Scene object that is moved, shown and animated each time the shop-man timer fires; if it is
	/// unassigned, ShopManAppear only logs the exception.
	/// </summary>
	public GameObject shopManObj;
	/// <summary>
	/// Seconds both before the first shop-man appearance and between later ones; Awake sets it to
	/// 40 before Start reads it, so a value entered in the Inspector does not take effect.
	/// </summary>
	public float intervalTimeOfShopManAppear;

	/// <summary>
	/// Receives the finish message in Finish; FindWithTag returns null when no object carries the
	/// tag, and then that message step throws and is logged.
	/// </summary>
	GameObject gameManagerObj;
	GameManager cp_gameManager;
	/// <summary>
	/// Cached shared state; the stage coroutines read rotationStageCount from it to choose their
	/// table.
	/// </summary>
	MyShared share;
	/// <summary>
	/// Holds the Pump components created by RegisterPump, in registration order; it is a
	/// non-generic list, so every read casts back to Pump.
	/// </summary>
	public ArrayList arrayOfPump=new ArrayList();

	/// <summary>
	/// Stops the repeating shop-man call whenever this object goes away, including when the scene
	/// unloads rather than through Finish.
	/// </summary>
	void OnDestroy ()
	{
		CancelInvoke ();
	}

	/// <summary>
	/// Runs before Start, so the interval, the shared state and the manager references are all in
	/// place when Start and the coroutines use them.
	/// </summary>
	void Awake()
	{
		intervalTimeOfShopManAppear = 40;
		share=MyShared.shared ();
		cp_gameManager=GameManager.GetGameManager_cp ();
		gameManagerObj=GameObject.FindWithTag ("GAMEMANAGER");
	}
	// Use this for initialization
	void Start () 
	{
		// Exactly one schedule coroutine is started, chosen by stage kind; if the kind matches
		// none of the five, no pumps are created and Finish is never reached by timeout, although
		// the shop-man timer below still starts.
		if(MyShared.shared().stageKindOf==GlobalHeader.StageKindOf.Forest)
		{
			// Coroutines are started by their method name as a string, so renaming a StartPumping
			// method without changing the matching string here gives no compile error and the
			// schedule never runs.
			StartCoroutine("StartPumpingForest");
		}
		else if(MyShared.shared().stageKindOf==GlobalHeader.StageKindOf.Snow)
		{
			StartCoroutine("StartPumpingSnow");
		}
		else if(MyShared.shared().stageKindOf==GlobalHeader.StageKindOf.Desert)
		{
			StartCoroutine("StartPumpingDesert");
		}
		else if(MyShared.shared().stageKindOf==GlobalHeader.StageKindOf.Machine)
		{
			StartCoroutine("StartPumpingMachine");
		}
		else if(MyShared.shared().stageKindOf==GlobalHeader.StageKindOf.Mystery)
		{
			StartCoroutine("StartPumpingMystery");
		}

		// The first call comes after 40 seconds and then every 40 seconds until CancelInvoke; for
		// example, the 120-second Forest run in rotation 1 sees the shop man at 40 and 80 seconds,
		// and possibly at 120 depending on whether Finish runs first in that frame.
		InvokeRepeating ("SchedulerShopMan", intervalTimeOfShopManAppear, intervalTimeOfShopManAppear);
	}
	
	/// <summary>
	/// Forest schedule; every RegisterPump call in the chosen branch runs in the same frame before
	/// the first yield, so all pumps exist from the start and only their start and end values
	/// spread their activity over time.
	/// </summary>
	public IEnumerator StartPumpingForest()
	{
		// Rotation counts 1, 2 and 3 each get their own table; the final else covers every other
		// value, including 0 and anything above 3.
		if (share.rotationStageCount == 1)
		{
			// Arguments are, in order, enemy kind, start, end, interval and an ID string; the ID
			// is what RemovePumpWithID later matches on.
			RegisterPump(PumpingKindOf.GreenHead, 0, 17, 2.5f, "GreenHead1");
			RegisterPump(PumpingKindOf.YellowHead, 10, 17, 5, "YellowHead1");

			RegisterPump(PumpingKindOf.GreenHead, 20, 40, 0.8f, "GreenHead2");
			RegisterPump(PumpingKindOf.FlySlime, 20, 40, 10, "FlySlime1");

			RegisterPump(PumpingKindOf.PurpleJumpMon, 45, 60, 7, "PrupleJumpMon1");

			// This row reuses the ID "FlySlime1" from the row above, so a
			// RemovePumpWithID("FlySlime1") call would find and remove the earlier-registered one
			// first.
			RegisterPump(PumpingKindOf.FlySlime, 65, 80, 5, "FlySlime1");
			RegisterPump(PumpingKindOf.GreenWorm, 65, 80, 8, "GreenWorm1");
			RegisterPump(PumpingKindOf.GreenHead, 65, 80, 2, "GreenHead3");
			RegisterPump(PumpingKindOf.RedOctopus, 65, 80, 7, "RedOctopus1");

			RegisterPump(PumpingKindOf.SkinCannon, 80, 100, 10, "SkinCannon1");
			RegisterPump(PumpingKindOf.YellowHead, 80, 100, 5, "YellowHead1");

			RegisterPump(PumpingKindOf.GreenBigFoot, 100, 115, 5, "GreenBigFoot1");
			RegisterPump(PumpingKindOf.YellowHead, 100, 115, 8, "YellowHead2");
			RegisterPump(PumpingKindOf.GreenOctopus, 100, 115, 8, "GreenOctopus1");

			RegisterPump(PumpingKindOf.RedHead, 115, 120, 100, "RedHead1");
			// A long-running row whose window, 0 to 120, covers the whole run and overlaps the
			// shorter GreenHead windows above it.
			RegisterPump(PumpingKindOf.GreenHead, 0, 120, 4, "GreenHead_Continue1");
			// The wait equals the largest end value in this table, 120; every table in this file
			// keeps that match, so a row given a later end would be cut off when Finish destroys
			// all pumps.
			yield return new WaitForSeconds (120);
		}
		else if (share.rotationStageCount == 2)
		{
			RegisterPump(PumpingKindOf.IronPinTank, 7, 40, 5, "IronPinTank1");
			RegisterPump(PumpingKindOf.FlySlime, 0, 40, 4, "FlySlime1");
			RegisterPump(PumpingKindOf.GreenHead, 0, 40, 2, "GreenHead1");
			RegisterPump(PumpingKindOf.SkinCannon, 45, 80, 5, "SkinCannon1");
			RegisterPump(PumpingKindOf.RedOctopus, 50, 80, 6, "RedOctopus1");
			RegisterPump(PumpingKindOf.FlySlime, 55, 80, 3, "FlySlime2");

			RegisterPump(PumpingKindOf.RobotBigLeg, 85, 90, 0.8f, "RobotBigLeg");
			RegisterPump(PumpingKindOf.GreenHead, 92, 110, 1, "GreenHead2");
			RegisterPump(PumpingKindOf.GreenHead, 92, 110, 0.8f, "YellowHead1");
			RegisterPump(PumpingKindOf.GreenWorm, 110, 150, 4, "GreenWorm1");
			RegisterPump(PumpingKindOf.RedHead, 110, 150, 20, "RedHead1");

			RegisterPump(PumpingKindOf.RedOctopus, 155, 190, 2, "RedOctopus2");
			RegisterPump(PumpingKindOf.GreenOctopus, 155, 190, 1.5f, "GreenOctopus1");
			RegisterPump(PumpingKindOf.BlackCircle, 195, 250, 10, "BlackCircle1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 210, 220, 1, "RobotBigLeg");
			RegisterPump(PumpingKindOf.FlySlime, 220, 250, 4, "FlySlime2");

			RegisterPump(PumpingKindOf.RedHead, 255, 300, 8, "RedHead2");
			RegisterPump(PumpingKindOf.GreenHead, 255, 300, 2, "GreenHead2");
			// The _Continue rows start partway in (here at 20) and run to the table's end at 300,
			// layering a slow steady stream over the short waves.
			RegisterPump(PumpingKindOf.GreenBigFoot, 20, 300, 40, "GreenBigFoot_Continue1");
			RegisterPump(PumpingKindOf.PurpleJumpMon, 30, 300, 30, "PrupleJumpMon_Continue1");
			RegisterPump(PumpingKindOf.GreenHead, 20, 300, 5, "GreenHead_Continue1");
			// Table length 300, matching the latest end value in this branch.
			yield return new WaitForSeconds (300);
		}
		else if (share.rotationStageCount == 3)
		{
			RegisterPump(PumpingKindOf.GreenHead, 5, 30, 0.7f, "GreenHead1");
			RegisterPump(PumpingKindOf.YellowHead, 5, 30, 1.2f, "YellowHead1");
			RegisterPump(PumpingKindOf.FlySlime, 20, 30, 1, "FlySlime1");

			RegisterPump(PumpingKindOf.RedHead, 35, 60, 5, "RedHead1");
			RegisterPump(PumpingKindOf.FlyZombie, 35, 45, 4, "FlyZombie1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 50, 60, 1, "RobotBigLeg1");

			RegisterPump(PumpingKindOf.RedOctopus, 65, 100, 1, "RedOctopus");

			RegisterPump(PumpingKindOf.GreenOctopus, 75, 100, 0.8f, "GreenOctopus1");
			RegisterPump(PumpingKindOf.GreenWorm, 65, 100, 3, "GreenWorm1");

			RegisterPump(PumpingKindOf.Topni, 105, 150, 20, "Topni1");
			RegisterPump(PumpingKindOf.PurpleJumpMon, 105, 150, 5, "PurpleJumpMon1");
			RegisterPump(PumpingKindOf.FlySlime, 105, 150, 7, "FlySlime2");

			RegisterPump(PumpingKindOf.SkinCannon, 155, 200, 7, "SkinCannon1");
			RegisterPump(PumpingKindOf.YellowHead, 155, 200, 2, "YellowHead2");
			RegisterPump(PumpingKindOf.GreenBigFoot, 165, 175, 2, "GreenBigFoot2");
			RegisterPump(PumpingKindOf.GreenBigFoot, 185, 195, 2, "GreenBigFoot3");
			RegisterPump(PumpingKindOf.BlackCircle, 200, 250, 4, "BlackCircle3");
			RegisterPump(PumpingKindOf.GreenHead, 200, 250, 5, "GreenHead3");
			RegisterPump(PumpingKindOf.BlackBar, 210, 250, 4, "BlackBar3");
		
			RegisterPump(PumpingKindOf.GreenBigFoot, 10, 240, 15, "GreenBigFoot_Continue1");
			RegisterPump(PumpingKindOf.BlackCircle, 60, 240, 30, "BlackCircle_Continue1");
			RegisterPump(PumpingKindOf.GreenHead, 30, 240, 5, "GreenHead_Continue1");
			// Table length 250, while the _Continue rows here end at 240, so the last ten seconds
			// only have the waves that end at 250.
			yield return new WaitForSeconds (250);
		}
		else
		{
			// Fallback table, used for any rotation count that is not 1, 2 or 3.
			RegisterPump(PumpingKindOf.GreenHead, 5, 30, 0.7f, "GreenHead1");
			RegisterPump(PumpingKindOf.YellowHead, 5, 30, 1, "YellowHead1");
			RegisterPump(PumpingKindOf.FlySlime, 20, 30, 1, "FlySlime1");
			
			RegisterPump(PumpingKindOf.RedHead, 35, 60, 5, "RedHead1");
			RegisterPump(PumpingKindOf.FlyZombie, 35, 45, 4, "FlyZombie1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 50, 60, 1, "RobotBigLeg1");
			
			RegisterPump(PumpingKindOf.RedOctopus, 65, 100, 0.8f, "RedOctopus");
			
			RegisterPump(PumpingKindOf.GreenOctopus, 75, 100, 0.8f, "GreenOctopus1");
			RegisterPump(PumpingKindOf.GreenWorm, 65, 100, 3, "GreenWorm1");
			
			RegisterPump(PumpingKindOf.Topni, 105, 150, 20, "Topni1");
			RegisterPump(PumpingKindOf.PurpleJumpMon, 105, 150, 4, "PurpleJumpMon1");
			RegisterPump(PumpingKindOf.FlySlime, 105, 150, 5, "FlySlime2");
			
			RegisterPump(PumpingKindOf.SkinCannon, 155, 200, 7, "SkinCannon1");
			RegisterPump(PumpingKindOf.YellowHead, 155, 200, 1.5f, "YellowHead2");
			RegisterPump(PumpingKindOf.GreenBigFoot, 165, 175, 1.7f, "GreenBigFoot2");
			RegisterPump(PumpingKindOf.GreenBigFoot, 185, 195, 1.7f, "GreenBigFoot3");
			RegisterPump(PumpingKindOf.BlackCircle, 200, 250, 3, "BlackCircle3");
			RegisterPump(PumpingKindOf.GreenHead, 200, 250, 3, "GreenHead3");
			RegisterPump(PumpingKindOf.BlackBar, 210, 250, 4, "BlackBar3");
			RegisterPump(PumpingKindOf.Baloon, 220, 250, 7, "Baloon2");
			
			RegisterPump(PumpingKindOf.GreenHead, 50, 250, 4, "GreenHead_Continue1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 10, 240, 15, "GreenBigFoot_Continue1");
			RegisterPump(PumpingKindOf.RockThrower, 50, 240, 20, "RockThrower_Continue1");
			RegisterPump(PumpingKindOf.BlackCircle, 60, 240, 30, "BlackCircle_Continue1");		
			// Fallback length 250, matching the latest end value in this branch.
			yield return new WaitForSeconds (250);
		}
		// Reached only if this object survives the whole wait, since destroying or deactivating it
		// stops the coroutine; Finish then clears the remaining pumps and destroys this object.
		Finish ();
	}

	/// <summary>
	/// Snow schedule, built the same way as Forest: choose a table by rotation count, create every
	/// row's pump at once, wait the table's length, then call Finish.
	/// </summary>
	public IEnumerator StartPumpingSnow()
	{
		if (share.rotationStageCount == 1)
		{
			RegisterPump(PumpingKindOf.SnowMungchi, 0, 15, 3.5f, "SnowMunchi1");
			RegisterPump(PumpingKindOf.RedOctopus, 0, 15, 4, "RedOctopus1");
			RegisterPump(PumpingKindOf.GreenHead, 10, 15, 1, "GreenHead1");

			RegisterPump(PumpingKindOf.FlySlime, 15, 30, 2, "FlySlime1");
			RegisterPump(PumpingKindOf.SnowMungchi, 20, 30, 1.5f, "SnowMunchi2");

			// "GreenHead1" is also used at the earlier row with window 10 to 15, so removal by
			// this ID takes that earlier pump first.
			RegisterPump(PumpingKindOf.GreenHead, 30, 50, 2, "GreenHead1");
			RegisterPump(PumpingKindOf.SkinCannon, 30, 50, 10, "SkinCannon1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 30, 50, 7, "GreenBigFoot1");

			RegisterPump(PumpingKindOf.RedHead, 55, 60, 3, "RedHead1");
			RegisterPump(PumpingKindOf.GreenHead, 65, 80, 5.5f, "GreenHead2");
			RegisterPump(PumpingKindOf.SnowMungchi, 65, 80, 10, "SnowMungchi3");

			RegisterPump(PumpingKindOf.GreenHead, 80, 90, 0.5f, "GreenHead3");
			RegisterPump(PumpingKindOf.SkinCannon, 90, 100, 5, "SkinCannon2");
			RegisterPump(PumpingKindOf.PurpleJumpMon, 90, 100, 2, "PurpleJumpMon1");

			RegisterPump(PumpingKindOf.SnowMungchi, 20, 100, 20, "SnowMungchi_Continue1");
			RegisterPump(PumpingKindOf.YellowHead, 30, 100, 15, "YellowHead_Continue1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 40, 100, 20, "GreenBigFoot_Continue1");
			// Table length 100, matching the latest end value in this branch.
			yield return new WaitForSeconds (100);
		}
		else if (share.rotationStageCount == 2)
		{
			RegisterPump(PumpingKindOf.SnowMungchi, 5, 30, 3, "SnowMunchi1");
			RegisterPump(PumpingKindOf.FlySlime, 0, 30, 3.5f, "FlySlime1");
			// A window only one unit wide, from 10 to 11, with an interval of 100 passed through
			// unchanged.
			RegisterPump(PumpingKindOf.Topni, 10, 11, 100, "Topni");
			
			RegisterPump(PumpingKindOf.YellowHead, 35, 60, 1, "YellowHead1");
			RegisterPump(PumpingKindOf.GreenHead, 35, 60, 1.5f, "GreenHead1");
			RegisterPump(PumpingKindOf.RedOctopus, 35, 60, 3, "RedOctopus1");
			RegisterPump(PumpingKindOf.RedHead, 65, 95, 10, "RedHead1");
			RegisterPump(PumpingKindOf.SkinCannon, 65, 95, 7, "SkinCannon1");
			
			RegisterPump(PumpingKindOf.SnowMungchi, 100, 110, 0.6f, "SnowMunchi2");
			RegisterPump(PumpingKindOf.RobotBigLeg, 110, 120, 1, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.FlySlime, 120, 140, 2, "FlySlime1");
			RegisterPump(PumpingKindOf.Topni, 125, 140, 1000, "Topni2");
			
			RegisterPump(PumpingKindOf.GreenWorm, 150, 180, 3, "GreenWorm1");
			RegisterPump(PumpingKindOf.SkinCannon, 150, 180, 8, "SkinCannon2");
			RegisterPump(PumpingKindOf.YellowHead, 150, 180, 2, "YellowHead2");
			
			RegisterPump(PumpingKindOf.IronPinTank, 185, 240, 12, "IronPinTank");
			RegisterPump(PumpingKindOf.GreenOctopus, 185, 240, 5, "GreenOctopus2");
			RegisterPump(PumpingKindOf.GreenHead, 185, 240, 2, "GreenHead3");
			RegisterPump(PumpingKindOf.Topni, 210, 211, 1000, "Topni3");
			
			RegisterPump(PumpingKindOf.PurpleJumpMon, 245, 300, 10, "PurpleJumpMon");
			RegisterPump(PumpingKindOf.RedHead, 245, 300, 15, "RedHead3");
			RegisterPump(PumpingKindOf.RedOctopus, 245, 300, 4, "RedOctopus3");
			RegisterPump(PumpingKindOf.RedOctopus, 245, 300, 10, "FlySlime3");
			
			// Starts at 0 and ends at 300, spanning the whole table alongside every wave.
			RegisterPump(PumpingKindOf.SnowMungchi, 0, 300, 10, "SnowMunchi_Continue1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 60, 300, 40, "GreenBigFoot_Continue1");
			RegisterPump(PumpingKindOf.BlackCircle, 180, 300, 20, "BlackCircle_Continue1");
			// Table length 300, matching the latest end value in this branch.
			yield return new WaitForSeconds (300);
		}
		else if (share.rotationStageCount == 3)
		{
			RegisterPump(PumpingKindOf.SnowMungchi, 5, 40, 1, "SnowMunchi1");
			RegisterPump(PumpingKindOf.GreenHead, 5, 20, 0.8f, "GreenHead1");
			RegisterPump(PumpingKindOf.YellowHead, 20, 40, 0.8f, "YellowHead1");
			
			RegisterPump(PumpingKindOf.FlySlime, 45, 80, 5, "FlySlime1");
			RegisterPump(PumpingKindOf.IronPinTank, 45, 80, 11, "IronPinTank1");
			RegisterPump(PumpingKindOf.Baloon, 45, 80, 3, "Baloon");
			
			RegisterPump(PumpingKindOf.RobotBigLeg, 80, 90, 0.6f, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 90, 100, 1.5f, "GreenBigFoot1");
			
			RegisterPump(PumpingKindOf.BlackBar, 100, 120, 5, "BlackBar1");
			RegisterPump(PumpingKindOf.Topni, 100, 120, 1000, "Topni1");
			
			RegisterPump(PumpingKindOf.SnowMungchi, 125, 160, 1, "SnowMunchi1");
			RegisterPump(PumpingKindOf.GreenHead, 125, 140, 0.8f, "GreenHead1");
			RegisterPump(PumpingKindOf.YellowHead, 140, 160, 0.8f, "YellowHead1");
			
			RegisterPump(PumpingKindOf.PurpleJumpMon, 165, 210, 10, "PurpleJumpMon");
			RegisterPump(PumpingKindOf.RedHead, 165, 210, 15, "RedHead3");
			RegisterPump(PumpingKindOf.RedOctopus, 165, 210, 4, "RedOctopus3");
			RegisterPump(PumpingKindOf.RedOctopus, 165, 210, 10, "FlySlime3");
			
			RegisterPump(PumpingKindOf.GreenWorm, 215, 250, 3, "GreenWorm1");
			RegisterPump(PumpingKindOf.SkinCannon, 215, 250, 8, "SkinCannon2");
			RegisterPump(PumpingKindOf.YellowHead, 215, 250, 2, "YellowHead2");
			RegisterPump(PumpingKindOf.RobotBigLeg, 215, 250, 3, "RobotBigLeg3");

			RegisterPump(PumpingKindOf.BlackCircle, 5, 250, 20, "BlackCircle_Continue1");
			// Table length 250; the only _Continue row in this branch runs from 5 to the same 250.
			yield return new WaitForSeconds (250);
		}
		else
		{
			// Fallback table for rotation counts other than 1, 2 or 3.
			RegisterPump(PumpingKindOf.SnowMungchi, 5, 40, 1, "SnowMunchi1");
			RegisterPump(PumpingKindOf.GreenHead, 5, 20, 0.8f, "GreenHead1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 17, 25, 1, "RobotBigLeg1");

			RegisterPump(PumpingKindOf.YellowHead, 20, 40, 0.8f, "YellowHead1");
			
			RegisterPump(PumpingKindOf.FlySlime, 45, 80, 3, "FlySlime1");
			RegisterPump(PumpingKindOf.IronPinTank, 45, 80, 9, "IronPinTank1");
			RegisterPump(PumpingKindOf.Baloon, 45, 80, 2, "Baloon");
			
			RegisterPump(PumpingKindOf.RobotBigLeg, 80, 90, 0.6f, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 90, 100, 1.5f, "GreenBigFoot1");
			
			RegisterPump(PumpingKindOf.BlackBar, 100, 120, 3, "BlackBar1");
			RegisterPump(PumpingKindOf.Topni, 100, 120, 1000, "Topni1");
			
			RegisterPump(PumpingKindOf.SnowMungchi, 125, 160, 1, "SnowMunchi1");
			RegisterPump(PumpingKindOf.GreenHead, 125, 140, 0.8f, "GreenHead1");
			RegisterPump(PumpingKindOf.YellowHead, 140, 160, 0.8f, "YellowHead1");
			RegisterPump(PumpingKindOf.SkinCannon, 125, 160, 15, "SkinCannon1");
			
			RegisterPump(PumpingKindOf.PurpleJumpMon, 165, 210, 7, "PurpleJumpMon");
			RegisterPump(PumpingKindOf.RedHead, 165, 210, 13, "RedHead3");
			RegisterPump(PumpingKindOf.RedOctopus, 165, 210, 3, "RedOctopus3");
			RegisterPump(PumpingKindOf.RedOctopus, 165, 210, 8, "FlySlime3");
			
			RegisterPump(PumpingKindOf.GreenWorm, 215, 250, 2, "GreenWorm1");
			RegisterPump(PumpingKindOf.SkinCannon, 215, 250, 8, "SkinCannon2");
			RegisterPump(PumpingKindOf.YellowHead, 215, 250, 1, "YellowHead2");
			RegisterPump(PumpingKindOf.RobotBigLeg, 215, 250, 3, "RobotBigLeg3");
			
			RegisterPump(PumpingKindOf.BlackCircle, 5, 250, 20, "BlackCircle_Continue1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 50, 250, 30, "GreenBigFoot_Continue1");
			RegisterPump(PumpingKindOf.Baloon, 100, 250, 12, "Baloon_Continue1");
			// Fallback length 250, matching the latest end value in this branch.
			yield return new WaitForSeconds (250);
		}
		// Same ending as every other stage: all remaining pumps are destroyed and this object is
		// removed.
		Finish ();
	}

	/// <summary>
	/// Desert schedule, same structure as the others, with four tables chosen by rotation count.
	/// </summary>
	public IEnumerator StartPumpingDesert()
	{
		if (share.rotationStageCount == 1)
		{
			RegisterPump(PumpingKindOf.ToothGolem, 5, 30, 8, "ToothGolem1");
			RegisterPump(PumpingKindOf.YellowHead, 2, 30, 1.5f, "YellowHead1");

			RegisterPump(PumpingKindOf.IronPinTank, 35, 60, 5, "IronPinTank1");
			RegisterPump(PumpingKindOf.FlySlime, 40, 60, 6.5f, "FlySlime1");
			
			RegisterPump(PumpingKindOf.RockThrower, 65, 100, 13, "RockThrower1");

			RegisterPump(PumpingKindOf.GreenHead, 65, 80, 3.5f, "GreenHead1");
			RegisterPump(PumpingKindOf.GreenOctopus, 70, 90, 10, "GreenOctopus1");
			RegisterPump(PumpingKindOf.GreenHead, 80, 100, 1.5f, "GreenHead2");

			RegisterPump(PumpingKindOf.ToothGolem, 105, 140, 4, "ToothGolem1");
			RegisterPump(PumpingKindOf.SkinCannon, 110, 140, 15, "SkinCannon1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 105, 140, 8, "GreenBigFoot2");
			
			RegisterPump(PumpingKindOf.IronPinTank, 145, 170, 8, "IronPinTank2");
			RegisterPump(PumpingKindOf.GreenWorm, 150, 170, 4, "GreenWorm1");
			RegisterPump(PumpingKindOf.FlySlime, 145, 170, 2.5f, "FlySlime2");
			
			RegisterPump(PumpingKindOf.RedOctopus, 175, 200, 5, "RedOctopus1");
			RegisterPump(PumpingKindOf.RedHead, 175, 200, 20, "RedHead1`");

			RegisterPump(PumpingKindOf.FlyZombie, 33, 200, 20, "FlyZombie_Continue1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 100, 200, 30, "GreenBigFoot_Continue1");
			RegisterPump(PumpingKindOf.IronPinTank, 80, 200, 25, "IronPinTank_Continue1");
			RegisterPump(PumpingKindOf.GreenHead, 20, 200, 10, "GreenHead_Continue1");
			// Table length 200, matching the latest end value in this branch.
			yield return new WaitForSeconds (200);
		}
		else if (share.rotationStageCount == 2)
		{
			RegisterPump(PumpingKindOf.ToothGolem, 5, 40, 4, "ToothGolem1");
			RegisterPump(PumpingKindOf.FlyZombie, 5, 40, 5, "FlyZombie1");
			RegisterPump(PumpingKindOf.YellowHead, 10, 40, 3, "YellowHead1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 45, 55, 2, "GreenBigFoot1");
			
			RegisterPump(PumpingKindOf.RockThrower, 60, 100, 7, "RockThrower1");
			RegisterPump(PumpingKindOf.GreenHead, 60, 75, 0.5f, "GreenHead1");
			RegisterPump(PumpingKindOf.GreenWorm, 75, 100, 5, "GreenWorm1");
			
			RegisterPump(PumpingKindOf.ToothGolem, 60, 100, 8, "ToothGolem2");
			
			RegisterPump(PumpingKindOf.RobotBigLeg, 105, 115, 1, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.FlySlime, 105, 150, 8, "FlySlime1");
			RegisterPump(PumpingKindOf.YellowHead, 115, 150, 3, "YellowHead2");
			RegisterPump(PumpingKindOf.BlackCircle, 120, 150, 15, "BlackCircle1");

			RegisterPump(PumpingKindOf.RedHead, 155, 220, 8, "RedHead2");
			RegisterPump(PumpingKindOf.Topni, 180, 185, 1000 ,"Topni1");

			RegisterPump(PumpingKindOf.ToothGolem, 225, 270, 4, "ToothGolem3");
			RegisterPump(PumpingKindOf.FlyZombie, 225, 270, 5, "FlyZombie3");
			RegisterPump(PumpingKindOf.YellowHead, 225, 270, 3, "YellowHead3");
			RegisterPump(PumpingKindOf.RedOctopus, 225, 270, 8, "RedOctopus2");
			
			RegisterPump(PumpingKindOf.RockThrower, 270, 300, 5, "RockThrower3");
			RegisterPump(PumpingKindOf.GreenBigFoot, 270, 295, 2, "GreenBigFoot1");

			RegisterPump(PumpingKindOf.RockThrower, 10, 300, 30, "RockThrower_Continue1");
			RegisterPump(PumpingKindOf.FlyZombie, 30, 300, 27, "FlyZombie_Continue1");
			RegisterPump(PumpingKindOf.IronPinTank, 65, 300, 30, "IronPinTank_Continue1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 100, 300, 42, "GreenBigFoot_Continue1");
			// Table length 300, matching the latest end value in this branch.
			yield return new WaitForSeconds (300);
		}
		else if (share.rotationStageCount == 3)
		{
			RegisterPump(PumpingKindOf.ToothGolem, 5, 40, 3, "ToothGolem1");
			RegisterPump(PumpingKindOf.FlyZombie, 5, 40, 4, "FlyZombie1");
			RegisterPump(PumpingKindOf.YellowHead, 10, 40, 2, "YellowHead1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 10, 40, 3, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 45, 55, 2, "GreenBigFoot1");
			RegisterPump(PumpingKindOf.SkinCannon, 45, 55, 6, "SkinCannon1");
			
			RegisterPump(PumpingKindOf.RockThrower, 60, 100, 7, "RockThrower1");
			RegisterPump(PumpingKindOf.GreenHead, 60, 75, 0.5f, "GreenHead1");
			RegisterPump(PumpingKindOf.GreenWorm, 75, 100, 5, "GreenWorm1");
			
			RegisterPump(PumpingKindOf.ToothGolem, 60, 100, 8, "ToothGolem2");
			RegisterPump(PumpingKindOf.FlyZombie, 60, 100, 7, "FlyZombie2");
			
			RegisterPump(PumpingKindOf.RobotBigLeg, 105, 115, 1, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.FlySlime, 105, 150, 6, "FlySlime1");
			RegisterPump(PumpingKindOf.YellowHead, 115, 150, 2, "YellowHead2");
			RegisterPump(PumpingKindOf.BlackCircle, 120, 150, 10, "BlackCircle1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 140, 150, 3, "GreenBigFoot1");
			RegisterPump(PumpingKindOf.RedHead, 155, 220, 6, "RedHead2");
			RegisterPump(PumpingKindOf.Topni, 180, 185, 1000 ,"Topni1");
			
			RegisterPump(PumpingKindOf.ToothGolem, 225, 270, 3, "ToothGolem3");
			RegisterPump(PumpingKindOf.FlyZombie, 225, 270, 4, "FlyZombie3");
			RegisterPump(PumpingKindOf.YellowHead, 225, 270, 2, "YellowHead3");
			RegisterPump(PumpingKindOf.RedOctopus, 225, 270, 6, "RedOctopus2");
			
			RegisterPump(PumpingKindOf.RockThrower, 270, 300, 4, "RockThrower3");
			RegisterPump(PumpingKindOf.GreenBigFoot, 270, 295, 3, "GreenBigFoot1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 270, 295, 1.8f, "RobotBigLeg3");

			RegisterPump(PumpingKindOf.RockThrower, 10, 300, 25, "RockThrower_Continue1");
			RegisterPump(PumpingKindOf.FlyZombie, 30, 300, 20, "FlyZombie_Continue1");
			RegisterPump(PumpingKindOf.IronPinTank, 65, 300, 25, "IronPinTank_Continue1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 100, 300, 30, "GreenBigFoot_Continue1");
			// Table length 300; the rows and windows repeat rotation 2 with extra rows and mostly
			// shorter intervals.
			yield return new WaitForSeconds (300);
		}
		else
		{
			// Fallback table; its rows match rotation 3 except for smaller intervals on the four
			// _Continue rows.
			RegisterPump(PumpingKindOf.ToothGolem, 5, 40, 3, "ToothGolem1");
			RegisterPump(PumpingKindOf.FlyZombie, 5, 40, 4, "FlyZombie1");
			RegisterPump(PumpingKindOf.YellowHead, 10, 40, 2, "YellowHead1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 10, 40, 3, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 45, 55, 2, "GreenBigFoot1");
			RegisterPump(PumpingKindOf.SkinCannon, 45, 55, 6, "SkinCannon1");
			
			RegisterPump(PumpingKindOf.RockThrower, 60, 100, 7, "RockThrower1");
			RegisterPump(PumpingKindOf.GreenHead, 60, 75, 0.5f, "GreenHead1");
			RegisterPump(PumpingKindOf.GreenWorm, 75, 100, 5, "GreenWorm1");
			
			RegisterPump(PumpingKindOf.ToothGolem, 60, 100, 8, "ToothGolem2");
			RegisterPump(PumpingKindOf.FlyZombie, 60, 100, 7, "FlyZombie2");
			
			RegisterPump(PumpingKindOf.RobotBigLeg, 105, 115, 1, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.FlySlime, 105, 150, 6, "FlySlime1");
			RegisterPump(PumpingKindOf.YellowHead, 115, 150, 2, "YellowHead2");
			RegisterPump(PumpingKindOf.BlackCircle, 120, 150, 10, "BlackCircle1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 140, 150, 3, "GreenBigFoot1");
			RegisterPump(PumpingKindOf.RedHead, 155, 220, 6, "RedHead2");
			RegisterPump(PumpingKindOf.Topni, 180, 185, 1000 ,"Topni1");
			
			RegisterPump(PumpingKindOf.ToothGolem, 225, 270, 3, "ToothGolem3");
			RegisterPump(PumpingKindOf.FlyZombie, 225, 270, 4, "FlyZombie3");
			RegisterPump(PumpingKindOf.YellowHead, 225, 270, 2, "YellowHead3");
			RegisterPump(PumpingKindOf.RedOctopus, 225, 270, 6, "RedOctopus2");
			
			RegisterPump(PumpingKindOf.RockThrower, 270, 300, 4, "RockThrower3");
			RegisterPump(PumpingKindOf.GreenBigFoot, 270, 295, 3, "GreenBigFoot1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 270, 295, 1.8f, "RobotBigLeg3");
			
			RegisterPump(PumpingKindOf.RockThrower, 10, 300, 15, "RockThrower_Continue1");
			RegisterPump(PumpingKindOf.FlyZombie, 30, 300, 16, "FlyZombie_Continue1");
			RegisterPump(PumpingKindOf.IronPinTank, 65, 300, 20, "IronPinTank_Continue1");
			RegisterPump(PumpingKindOf.GreenBigFoot, 100, 300, 22, "GreenBigFoot_Continue1");
			// Fallback length 300, matching the latest end value in this branch.
			yield return new WaitForSeconds (300);
		}
		// Destroys all remaining pumps, notifies the manager object and removes this object.
		Finish ();
	}

	/// <summary>
	/// Machine schedule, same structure as the other stages.
	/// </summary>
	public IEnumerator StartPumpingMachine()
	{
		if (share.rotationStageCount == 1)
		{
			RegisterPump(PumpingKindOf.DrillMan, 3, 40, 8, "DrillMan");
			RegisterPump(PumpingKindOf.RobotChild, 0, 40, 2, "RobotChild");

			RegisterPump(PumpingKindOf.IronPinPanel, 45, 70, 10, "IronPinPanel1");
			RegisterPump(PumpingKindOf.FlySlime, 45, 70, 5, "FlySlime1");
			
			RegisterPump(PumpingKindOf.GreenHead, 70, 95, 0.6f, "GreenHead1");

			RegisterPump(PumpingKindOf.RedHead, 100, 130, 10, "RedHead1");
			RegisterPump(PumpingKindOf.FlySlime, 100, 130, 7, "FlySlime2");
			
			RegisterPump(PumpingKindOf.CrazyDog, 135, 165, 5, "CrazyDog1");
			RegisterPump(PumpingKindOf.DrillMan, 135, 165, 4, "DrillMan2");
			
			RegisterPump(PumpingKindOf.RedOctopus, 170, 200, 1.5f, "RedOctopus1");
			RegisterPump(PumpingKindOf.IronPinPanel, 170, 200, 10, "IronPinPanel2");

			RegisterPump(PumpingKindOf.CrazyDog, 60, 200, 27, "CrazyDog_Continue1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 20, 200, 30, "RobotBigLeg_Continue1");
			RegisterPump(PumpingKindOf.SkinCannon, 100, 200, 40, "SkinCannon_Continue1");
			// Table length 200, matching the latest end value in this branch.
			yield return new WaitForSeconds (200);
		}
		else if (share.rotationStageCount == 2)
		{
			RegisterPump(PumpingKindOf.DrillMan, 3, 40, 4, "DrillMan");
			RegisterPump(PumpingKindOf.RobotChild, 3, 40, 2, "RobotChild");
			
			RegisterPump(PumpingKindOf.RobotBigLeg, 45, 55, 0.8f, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.GreenHead, 50, 80, 1, "GreenHead1");
			
			RegisterPump(PumpingKindOf.RobotBigLeg, 70, 80, 0.8f, "RobotBigLeg2");
			RegisterPump(PumpingKindOf.BlackBar, 80, 120, 10, "BlackBar1");
			RegisterPump(PumpingKindOf.FlyZombie, 80, 120, 3, "FlyZombie1");

			RegisterPump(PumpingKindOf.GreenWorm, 125, 150, 1, "GreenWorm1");
			RegisterPump(PumpingKindOf.GreenHead, 125, 150, 1.5f, "GreenHead2");
			
			RegisterPump(PumpingKindOf.RobotChild, 155, 200, 0.6f, "RobotChild2");
			RegisterPump(PumpingKindOf.SkinCannon, 160, 200, 5, "SkinCannon2");
			RegisterPump(PumpingKindOf.GreenBigFoot, 160, 195, 10, "GreenBigFoot");

			RegisterPump(PumpingKindOf.RedHead, 80, 200, 20, "RedHead_Continue1");
			RegisterPump(PumpingKindOf.Topni, 120, 200, 30, "Topni_Continue1");
			RegisterPump(PumpingKindOf.CrazyDog, 15, 200, 30, "CrazyDog_Continue1");
			RegisterPump(PumpingKindOf.DrillMan, 130, 200, 15, "DrillMan_Continue1");
			// Table length 200; the four _Continue rows all end at that same 200.
			yield return new WaitForSeconds (200);
		}
		else if (share.rotationStageCount == 3)
		{
			RegisterPump(PumpingKindOf.DrillMan, 3, 40, 3, "DrillMan");
			RegisterPump(PumpingKindOf.RobotChild, 3, 40, 1, "RobotChild");

			RegisterPump(PumpingKindOf.RobotBigLeg, 10, 30, 2, "RobotBigLeg1");

			RegisterPump(PumpingKindOf.RobotBigLeg, 45, 55, 0.8f, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.GreenHead, 50, 80, 1, "GreenHead1");
			RegisterPump(PumpingKindOf.RedHead, 50, 80, 10, "RedHead1");
			
			RegisterPump(PumpingKindOf.RobotBigLeg, 70, 80, 0.8f, "RobotBigLeg2");
			RegisterPump(PumpingKindOf.BlackBar, 80, 120, 10, "BlackBar1");
			RegisterPump(PumpingKindOf.FlyZombie, 80, 120, 3, "FlyZombie1");
			RegisterPump(PumpingKindOf.DrillMan, 80, 120, 2, "DrillMan2");
			
			RegisterPump(PumpingKindOf.GreenWorm, 125, 150, 1, "GreenWorm1");
			RegisterPump(PumpingKindOf.GreenHead, 125, 150, 1.5f, "GreenHead2");
			RegisterPump(PumpingKindOf.RobotBigLeg, 125, 150, 5, "RobotBigLeg2");
			
			RegisterPump(PumpingKindOf.RobotChild, 155, 200, 0.6f, "RobotChild2");
			RegisterPump(PumpingKindOf.SkinCannon, 160, 200, 5, "SkinCannon2");
			RegisterPump(PumpingKindOf.GreenBigFoot, 160, 195, 10, "GreenBigFoot");
			
			RegisterPump(PumpingKindOf.CrazyDog, 200, 250, 5, "CrazyDog1");
			RegisterPump(PumpingKindOf.RobotChild, 200, 250, 1, "RobotChild");
			RegisterPump(PumpingKindOf.RockThrower, 210, 230, 7, "RockThrower2");

			RegisterPump(PumpingKindOf.RedHead, 80, 250, 20, "RedHead_Continue1");
			RegisterPump(PumpingKindOf.Topni, 120, 250, 30, "Topni_Continue1");
			RegisterPump(PumpingKindOf.CrazyDog, 15, 250, 30, "CrazyDog_Continue1");
			RegisterPump(PumpingKindOf.DrillMan, 130, 250, 15, "DrillMan_Continue1");
			RegisterPump(PumpingKindOf.IronPinPanel, 100, 250, 50, "IronPinPanel_Continue1");
			// Table length 250, matching the latest end value in this branch.
			yield return new WaitForSeconds (250);
		}
		else
		{
			// Fallback table for rotation counts other than 1, 2 or 3.
			RegisterPump(PumpingKindOf.DrillMan, 3, 40, 2, "DrillMan");
			RegisterPump(PumpingKindOf.RobotChild, 3, 40, 1, "RobotChild");

			RegisterPump(PumpingKindOf.RobotBigLeg, 10, 30, 1.5f, "RobotBigLeg1");

			RegisterPump(PumpingKindOf.RobotBigLeg, 45, 55, 0.8f, "RobotBigLeg1");
			RegisterPump(PumpingKindOf.GreenHead, 50, 80, 0.7f, "GreenHead1");
			RegisterPump(PumpingKindOf.RedHead, 50, 80, 7, "RedHead1");
			
			RegisterPump(PumpingKindOf.RobotBigLeg, 70, 80, 0.8f, "RobotBigLeg2");
			RegisterPump(PumpingKindOf.BlackBar, 80, 120, 5, "BlackBar1");
			RegisterPump(PumpingKindOf.FlyZombie, 80, 120, 3, "FlyZombie1");
			RegisterPump(PumpingKindOf.DrillMan, 80, 120, 1, "DrillMan2");
			
			RegisterPump(PumpingKindOf.GreenWorm, 125, 150, 1, "GreenWorm1");
			RegisterPump(PumpingKindOf.GreenHead, 125, 150, 1.5f, "GreenHead2");
			RegisterPump(PumpingKindOf.RobotBigLeg, 125, 150, 5, "RobotBigLeg2");
			RegisterPump(PumpingKindOf.PurpleJumpMon, 125, 150, 10, "PurpleJumpMon1");
			
			RegisterPump(PumpingKindOf.RobotChild, 155, 200, 0.6f, "RobotChild2");
			RegisterPump(PumpingKindOf.SkinCannon, 160, 200, 5, "SkinCannon2");
			RegisterPump(PumpingKindOf.GreenBigFoot, 160, 195, 10, "GreenBigFoot");
			RegisterPump(PumpingKindOf.GreenHead, 160, 195, 5, "GreenHead3");
			
			RegisterPump(PumpingKindOf.CrazyDog, 200, 250, 5, "CrazyDog1");
			RegisterPump(PumpingKindOf.RobotChild, 200, 250, 0.6f, "RobotChild");
			RegisterPump(PumpingKindOf.RockThrower, 210, 230, 5, "RockThrower2");
			
			RegisterPump(PumpingKindOf.RedHead, 80, 250, 20, "RedHead_Continue1");
			RegisterPump(PumpingKindOf.Topni, 120, 250, 30, "Topni_Continue1");
			RegisterPump(PumpingKindOf.CrazyDog, 15, 250, 15, "CrazyDog_Continue1");
			RegisterPump(PumpingKindOf.DrillMan, 130, 250, 15, "DrillMan_Continue1");
			RegisterPump(PumpingKindOf.IronPinPanel, 100, 250, 50, "IronPinPanel_Continue1");
			// Fallback length 250, matching the latest end value in this branch.
			yield return new WaitForSeconds (250);
		}
		// Destroys all remaining pumps, notifies the manager object and removes this object.
		Finish ();
	}

	/// <summary>
	/// Mystery schedule, same structure as the other stages.
	/// </summary>
	public IEnumerator StartPumpingMystery()
	{
		if (share.rotationStageCount == 1)
		{
			RegisterPump(PumpingKindOf.Baloon, 0, 40, 4.5f, "Baloon1");
			RegisterPump(PumpingKindOf.FlySlime, 20, 40, 5.5f, "FlySlime1");

			RegisterPump(PumpingKindOf.SkinCannon, 45, 70, 7, "SkinCannon1");

			RegisterPump(PumpingKindOf.BlackCircle, 75, 100, 4, "BlackCircle1");
			RegisterPump(PumpingKindOf.IronPinPanel, 75, 100, 20, "IronPinPanel1");

			RegisterPump(PumpingKindOf.Baloon, 105, 140, 2, "Baloon2");
			RegisterPump(PumpingKindOf.GreenBigFoot, 105, 140, 10, "GreenBigFoot1");

			RegisterPump(PumpingKindOf.YellowHead, 145, 170, 1, "YellowHead1");
			RegisterPump(PumpingKindOf.GreenWorm, 145, 170, 5, "GreenWorm1");

			RegisterPump(PumpingKindOf.IronPinTank, 175, 200, 6, "IronPinTank1");
			RegisterPump(PumpingKindOf.FlySlime, 175, 200, 5.5f, "FlySlime2");
			RegisterPump(PumpingKindOf.BlackCircle, 175, 200, 4, "BlackCircle2");

			// These _Continue rows end at 175 while the table runs to 200, so from 175 to 200 only
			// the three rows with window 175 to 200 remain.
			RegisterPump(PumpingKindOf.Baloon, 3, 175, 20, "Baloon_Continue1");
			RegisterPump(PumpingKindOf.BlackBar, 100, 175, 25, "BlackBar_Continue1");
			RegisterPump(PumpingKindOf.BlackCircle, 30, 175, 40, "BlackCircle_Continue1");
			RegisterPump(PumpingKindOf.RedHead, 10, 175, 47, "RedHead_Continue1");
			// Table length 200, matching the latest end value in this branch.
			yield return new WaitForSeconds (200);
		}
		else if (share.rotationStageCount == 2)
		{
			RegisterPump(PumpingKindOf.RedHead, 5, 50, 8, "RedHead1");
			RegisterPump(PumpingKindOf.SkinCannon, 3, 50, 7.5f, "SkinCannon1");
			RegisterPump(PumpingKindOf.Baloon, 10, 50, 3, "Baloon1");
			
			RegisterPump(PumpingKindOf.GreenBigFoot, 55, 70, 3, "GreenBigFoot1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 55, 70, 1.5f, "RobotBigLeg1");

			RegisterPump(PumpingKindOf.YellowHead, 70, 90, 1, "YellowHead1");
			RegisterPump(PumpingKindOf.BlackBar, 93, 140, 7, "BlackBar1");
			RegisterPump(PumpingKindOf.GreenHead, 93, 140, 1, "GreenHead1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 120, 126, 1, "RobotBigLeg1");
			
			RegisterPump(PumpingKindOf.FlySlime, 93, 140, 10, "FlySlime1");
			
			RegisterPump(PumpingKindOf.IronPinTank, 145, 190, 9, "IronPinTank1");
			RegisterPump(PumpingKindOf.IronPinPanel, 150, 190, 12, "IronPinPanel1");
			RegisterPump(PumpingKindOf.BlackCircle, 160, 200, 8, "BlackCircle1");

			RegisterPump(PumpingKindOf.BlackBar, 20, 200, 30, "Blackbar_Continue1");
			RegisterPump(PumpingKindOf.BlackCircle, 40, 200, 25, "BlackCircle_Continue1");
			RegisterPump(PumpingKindOf.Baloon, 0, 200, 15, "Baloon_Continue1");
			// Table length 200, matching the latest end value in this branch.
			yield return new WaitForSeconds (200);
		}
		else if (share.rotationStageCount == 3)
		{
			RegisterPump(PumpingKindOf.RedHead, 5, 50, 7, "RedHead1");
			RegisterPump(PumpingKindOf.SkinCannon, 3, 50, 6.5f, "SkinCannon1");
			RegisterPump(PumpingKindOf.Baloon, 10, 50, 2, "Baloon1");

			RegisterPump(PumpingKindOf.GreenHead, 5, 30, 2, "GreenHead1");
			RegisterPump(PumpingKindOf.GreenWorm, 30, 50, 6, "GreenWorm1");

			RegisterPump(PumpingKindOf.GreenBigFoot, 55, 70, 2.5f, "GreenBigFoot1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 55, 70, 1.3f, "RobotBigLeg1");

			RegisterPump(PumpingKindOf.FlySlime, 70, 90, 8, "FlySlime1");
			RegisterPump(PumpingKindOf.YellowHead, 70, 90, 1, "YellowHead1");

			RegisterPump(PumpingKindOf.BlackBar, 93, 140, 6, "BlackBar1");
			RegisterPump(PumpingKindOf.GreenHead, 93, 140, 1, "GreenHead1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 120, 126, 1, "RobotBigLeg1");
			
			RegisterPump(PumpingKindOf.FlySlime, 93, 140, 10, "FlySlime2");
			
			RegisterPump(PumpingKindOf.IronPinTank, 145, 190, 9, "IronPinTank1");
			RegisterPump(PumpingKindOf.IronPinPanel, 150, 190, 12, "IronPinPanel1");
			RegisterPump(PumpingKindOf.BlackCircle, 160, 200, 8, "BlackCircle1");

			RegisterPump(PumpingKindOf.Baloon, 200, 250, 1, "Baloon3");
			RegisterPump(PumpingKindOf.BlackCircle, 200, 250, 10, "BlackCircle2");

			RegisterPump(PumpingKindOf.BlackBar, 20, 250, 30, "Blackbar_Continue1");
			RegisterPump(PumpingKindOf.BlackCircle, 40, 250, 25, "BlackCircle_Continue1");
			RegisterPump(PumpingKindOf.Baloon, 0, 250, 15, "Baloon_Continue1");
			// Table length 250, matching the latest end value in this branch.
			yield return new WaitForSeconds (250);
		}
		else
		{
			// Fallback table for rotation counts other than 1, 2 or 3.
			RegisterPump(PumpingKindOf.RedHead, 5, 50, 6, "RedHead1");
			RegisterPump(PumpingKindOf.SkinCannon, 3, 50, 5.5f, "SkinCannon1");
			RegisterPump(PumpingKindOf.Baloon, 10, 50, 1, "Baloon1");
			
			RegisterPump(PumpingKindOf.GreenHead, 5, 30, 1, "GreenHead1");
			RegisterPump(PumpingKindOf.GreenWorm, 30, 50, 6, "GreenWorm1");
			
			RegisterPump(PumpingKindOf.GreenBigFoot, 55, 70, 2, "GreenBigFoot1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 55, 70, 1.3f, "RobotBigLeg1");
			
			RegisterPump(PumpingKindOf.FlySlime, 70, 90, 8, "FlySlime1");
			RegisterPump(PumpingKindOf.YellowHead, 70, 90, 1, "YellowHead1");
			RegisterPump(PumpingKindOf.IronPinTank, 70, 90, 10, "IronPinTank1");
			
			RegisterPump(PumpingKindOf.BlackBar, 93, 140, 4, "BlackBar1");
			RegisterPump(PumpingKindOf.GreenHead, 93, 140, 1, "GreenHead1");
			RegisterPump(PumpingKindOf.RobotBigLeg, 120, 126, 1, "RobotBigLeg1");
			
			RegisterPump(PumpingKindOf.FlySlime, 93, 140, 10, "FlySlime2");
			
			RegisterPump(PumpingKindOf.IronPinTank, 145, 190, 8, "IronPinTank1");
			RegisterPump(PumpingKindOf.IronPinPanel, 150, 190, 12, "IronPinPanel1");
			RegisterPump(PumpingKindOf.BlackCircle, 160, 200, 4, "BlackCircle1");
			
			RegisterPump(PumpingKindOf.Baloon, 200, 250, 1, "Baloon3");
			RegisterPump(PumpingKindOf.BlackCircle, 200, 250, 10, "BlackCircle2");
			
			RegisterPump(PumpingKindOf.BlackBar, 20, 250, 20, "Blackbar_Continue1");
			RegisterPump(PumpingKindOf.BlackCircle, 40, 250, 15, "BlackCircle_Continue1");
			RegisterPump(PumpingKindOf.Baloon, 0, 250, 10, "Baloon_Continue1");
			// Fallback length 250, matching the latest end value in this branch.
			yield return new WaitForSeconds (250);
		}
		// Destroys all remaining pumps, notifies the manager object and removes this object.
		Finish ();
	}

	/// <summary>
	/// Target of InvokeRepeating, which calls by name and needs a method with no parameters, so
	/// this wrapper must keep that signature; any exception is logged and the next repeat still
	/// happens.
	/// </summary>
	void SchedulerShopMan()
	{
		try
		{
			ShopManAppear ();
		}catch(System.Exception e){Debug.Log (e);}
	}

	#region pumping machine methods
	/// <summary>
	/// Places the shop-man object at a fixed world position, turns it on and plays its default
	/// animation; nothing here hides it again, so each call reuses the same object.
	/// </summary>
	public void ShopManAppear()
	{
		try
		{
			// The position is set before SetActive, so the object is already in place when it
			// first becomes visible.
			shopManObj.transform.position = new Vector3 (660, 200, -20);
			shopManObj.SetActive (true);
			// Uses the legacy animation shortcut; if the object has no Animation component this
			// step throws and is logged, but the object has already been moved and activated.
			shopManObj.animation.Play ();
		}catch(System.Exception e){Debug.Log (e);}
	}
	/// <summary>
	/// Ends the stage run; it runs when a schedule coroutine's wait completes, and can be called
	/// directly. The steps run in order inside one try, so an exception at any step skips all later
	/// ones.
	/// </summary>
	public void Finish()
	{
		try
		{
			// Pumps are separate objects created by RegisterPump, so each is destroyed explicitly;
			// Destroy is deferred until later in the frame, so no pump callback can change the
			// list during this loop.
			foreach(Pump _pump in arrayOfPump)
			{
				Destroy(_pump.gameObject);
			}
			// Sends the notification by method name to the manager object; with the default
			// options Unity reports an error if nothing on that object has a method of this name.
			gameManagerObj.SendMessage("PumpingDelegateWhenFinishPumping");
			// Stops the shop-man timer right away rather than relying on OnDestroy, which runs
			// only once the deferred destruction below happens.
			CancelInvoke ();
			// Destroying this object also stops the running schedule coroutine, so it cannot reach
			// Finish a second time.
			Destroy (gameObject);
		}catch(System.Exception e){Debug.Log (e);}
	}

	/// <summary>
	/// Creates one pump and schedules it; any exception along the way is logged and that pump is
	/// not added to the list, so later removal by ID or by Finish will not see it.
	/// </summary>
	public void RegisterPump(PumpingKindOf _kindOf, float _startTime, float _endTime, float _intervalTime, string _ID)
	{
		try
		{
			// Loads the pump prefab by its Resources path on every call and creates the copy
			// without a parent, so destroying this object alone does not remove it.
			GameObject _obj=Instantiate (Resources.Load("Prefabs/PumpingMachine/Pump")) as GameObject;
			Pump _pump=_obj.GetComponent<Pump>();
			// Scheduling happens before the pump is listed; if this call throws, the new object
			// already exists but is never added to arrayOfPump.
			_pump.RegisterScheduler(_kindOf, _startTime, _endTime, _intervalTime, _ID);
			arrayOfPump.Add(_pump);
		}catch(System.Exception e){Debug.Log (e);}
	}
	/// <summary>
	/// Removes and destroys the first pump in registration order whose ID equals the given string,
	/// and does nothing if none match; with duplicate IDs, as in several tables above, only the
	/// earliest one goes per call.
	/// </summary>
	public void RemovePumpWithID(string ID)
	{
		try
		{
			for(int i=0;i<arrayOfPump.Count;i++)
			{
				Pump _pump=(Pump)arrayOfPump[i];
				// String equality here is exact and case-sensitive, so "Blackbar_Continue1" and
				// "BlackBar_Continue1" count as different IDs.
				if(_pump.ID==ID)
				{
					// Removing shifts every later index down by one, so the loop stops at the
					// first match instead of continuing with indices that are now off by one.
					arrayOfPump.Remove(_pump);
					Destroy(_pump.gameObject);
					break;
				}
			}
		}catch(System.Exception e){Debug.Log (e);}
	}
	/// <summary>
	/// Takes the Pump instance itself, so unlike RemovePumpWithID it is not affected by duplicate
	/// IDs; if the pump is not in the list, Remove does nothing and its object is still destroyed.
	/// </summary>
	public void Delegate_PumpWhenFinish(Pump _pump)
	{
		try
		{
			// Removal from the list comes first so that Finish will not later try to destroy the
			// same object again; a null argument makes the next line throw, which is logged.
			arrayOfPump.Remove(_pump);
			Destroy(_pump.gameObject);
		}catch(System.Exception e){Debug.Log (e);}
	}
	#endregion
}
