/*
 * Boss made of five shadow sprites, one in each corner and one in the center, that take turns
 * appearing and firing white-circle bullets. Awake sets attack, experience and defence from
 * InfoTable, sets the firing schedule by rotation stage count, hides every shadow and starts their
 * bobbing tweens. Start plays the entrance and then launches ChangeState. Each ChangeState round
 * shows one shadow, fires a set number of shots, hides it and lets NextAttackChoice start the next
 * round at random. stateOf names the current shadow so that receiveAttack can hide it and restart
 * the cycle.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class MysteryBoss : Boss 
{
	/// <summary>
	/// Each value names one shadow. LT and RT fire parabolic shots, LB and RB fire horizontal
	/// lines, and CENTER drops bullets from above.
	/// </summary>
	public enum StateOfMysteryBoss
	{
		LT,
		LB,
		RT,
		RB,
		CENTER,
	};
	
	/// <summary>
	/// The shadow sprites are only toggled with SetActive, so the same objects and their Awake
	/// tweens are reused every round.
	/// </summary>
	public tk2dSprite cp_BossLT;//보스LT
	public tk2dSprite cp_BossLB;//보스LB
	public tk2dSprite cp_BossRT;//보스RT
	public tk2dSprite cp_BossRB;//보스RB
	public tk2dSprite cp_BossCenter;//보스중앙
	/// <summary>
	/// Active only during the entrance; Start destroys it half a second after the LT shadow
	/// appears.
	/// </summary>
	public tk2dAnimatedSprite cp_BlackDoor;//검은문
	
	/// <summary>
	/// Prefab cloned for every shot. FireAttackBossShadow reads its Bullet_WhiteCircle component
	/// right after each clone.
	/// </summary>
	public GameObject refBulletObj;//백색구 총알 공용
	/// <summary>
	/// Every branch in Awake assigns all of these timing, speed and count fields, so any values set
	/// in the inspector are replaced.
	/// </summary>
	public float afterAppearWaitTime;//나타나고 위험표시후 총알발사시점까지 기다리는시간
	public float beforeDisappearWaitTime;
	public float speedOfBulletWhiteCircleParabola;//총알 속도
	public float speedOfBulletWhiteCircleLine;
	public float speedOfBulletWhiteCircleCenter;
	public float intervalTimeOfBulletFireParabola;
	public float intervalTimeOfBulletFireLine;
	public float intervalTimeOfBulletFireCenter;
	public int countOfFireBulletOfParabola;
	public int countOfFireBulletOfLine;
	public int countOfBulletOfCenter;
	
	/// <summary>
	/// Set at the start of each round and read by receiveAttack. It starts as LT, so a hit during
	/// the entrance hides LT.
	/// </summary>
	StateOfMysteryBoss stateOf = StateOfMysteryBoss.LT;
	/// <summary>
	/// Stays false until the entrance ends, so a hit during the entrance doesn't start a round that
	/// Start will launch anyway.
	/// </summary>
	bool isAppearFinished = false;
	
	GameManager 		cp_gameManager;
	
	void Awake ()
	{
		//보스 정보 세팅
		attackPower = InfoTable.GetBossAttackPower(kindOf);
		exp = InfoTable.GetBossExp(kindOf);
		countOfRemainDefence = InfoTable.GetBossDefenceMaxCount(kindOf);
		//보스 행동 정보
		//1스테이지
		MyShared	my = MyShared.shared();
		// Stage 1 keeps InfoTable's defence count, while stages 2, 3 and the fallback override it
		// to 10, 15 and 20.
		if(my.rotationStageCount==1)
		{
			// Stage 1 LT round as an example: 0.5 s warning, four shots 1.5 s apart, 1.5 s after
			// the last shot, then the fixed 2 s pause adds up to 8.5 s.
			afterAppearWaitTime = 0.5f;//나타난 후 위험 표시시간
			beforeDisappearWaitTime = 1.5f;//총알 발사 후 사라지는 시간
			
			speedOfBulletWhiteCircleParabola = 200.0f;//총알의 속도
			speedOfBulletWhiteCircleLine = 200.0f;
			speedOfBulletWhiteCircleCenter = 200.0f;
			
			intervalTimeOfBulletFireParabola = 1.5f;//총알간 간격 시간
			intervalTimeOfBulletFireLine = 2.0f;
			intervalTimeOfBulletFireCenter = 0.4f;
			
			countOfFireBulletOfParabola = 4;//발사 개수
			countOfFireBulletOfLine = 5;
			countOfBulletOfCenter = 20;
		}
		//2스테이지
		else if(my.rotationStageCount==2)
		{
			afterAppearWaitTime = 0.4f;//나타난 후 위험 표시시간
			beforeDisappearWaitTime = 1.2f;//총알 발사 후 사라지는 시간
			
			speedOfBulletWhiteCircleParabola = 250.0f;//총알의 속도
			speedOfBulletWhiteCircleLine = 250.0f;
			speedOfBulletWhiteCircleCenter = 220.0f;
			
			intervalTimeOfBulletFireParabola = 1.3f;//총알간 간격 시간
			intervalTimeOfBulletFireLine = 1.8f;
			intervalTimeOfBulletFireCenter = 0.35f;
			
			countOfFireBulletOfParabola = 5;//발사 개수
			countOfFireBulletOfLine = 6;
			countOfBulletOfCenter = 24;
			countOfRemainDefence = 10;//총 방어 개수
		}
		else if(my.rotationStageCount==3)
		{
			afterAppearWaitTime = 0.3f;//나타난 후 위험 표시시간
			beforeDisappearWaitTime = 1.0f;//총알 발사 후 사라지는 시간
			
			speedOfBulletWhiteCircleParabola = 270.0f;//총알의 속도
			speedOfBulletWhiteCircleLine = 270.0f;
			speedOfBulletWhiteCircleCenter = 240.0f;
			
			intervalTimeOfBulletFireParabola = 1.2f;//총알간 간격 시간
			intervalTimeOfBulletFireLine = 1.7f;
			intervalTimeOfBulletFireCenter = 0.3f;
			
			countOfFireBulletOfParabola = 6;//발사 개수
			countOfFireBulletOfLine = 7;
			countOfBulletOfCenter = 30;
			countOfRemainDefence = 15;//총 방어 개수
		}
		//4스테이지
		else
		{
			// Any stage count other than 1, 2 or 3, including 0 or counts above 4, gets these
			// hardest settings.
			afterAppearWaitTime = 0.2f;//나타난 후 위험 표시시간
			beforeDisappearWaitTime = 0.7f;//총알 발사 후 사라지는 시간
			
			speedOfBulletWhiteCircleParabola = 300.0f;//총알의 속도
			speedOfBulletWhiteCircleLine = 300.0f;
			speedOfBulletWhiteCircleCenter = 270.0f;
			
			intervalTimeOfBulletFireParabola = 1.0f;//총알간 간격 시간
			intervalTimeOfBulletFireLine = 1.4f;
			intervalTimeOfBulletFireCenter = 0.2f;
			
			countOfFireBulletOfParabola = 8;//발사 개수
			countOfFireBulletOfLine = 9;
			countOfBulletOfCenter = 40;
			countOfRemainDefence = 20;//총 방어 개수
		}
		// Cached here because Awake runs before Start, and every show, hide and fire call plays
		// its sound through this manager.
		cp_gameManager = GameManager.GetGameManager_cp ();
		
		// All shadows start hidden, and Start reveals them one by one.
		cp_BossLT.gameObject.SetActive (false);
		cp_BossLB.gameObject.SetActive (false);
		cp_BossRT.gameObject.SetActive (false);
		cp_BossRB.gameObject.SetActive (false);
		cp_BossCenter.gameObject.SetActive (false);

		//Y축 왔다갔다하는 On트윈
		HOTween.To(cp_BossLT.transform, 0.7f, 
			new TweenParms().
				Prop("position", new PlugVector3Y(20, EaseType.Linear, true)).
				Loops(9999, LoopType.Yoyo));
		// Like the LT tween above, each of these moves its shadow 20 units up relative to where it
		// starts and back again (Yoyo) every 0.7 s, for 9999 loops.
		HOTween.To(cp_BossLB.transform, 0.7f, 
			new TweenParms().
				Prop("position", new PlugVector3Y(20, EaseType.Linear, true)).
				Loops(9999, LoopType.Yoyo));
		HOTween.To(cp_BossRT.transform, 0.7f, 
			new TweenParms().
				Prop("position", new PlugVector3Y(20, EaseType.Linear, true)).
				Loops(9999, LoopType.Yoyo));
		HOTween.To(cp_BossRB.transform, 0.7f, 
			new TweenParms().
				Prop("position", new PlugVector3Y(20, EaseType.Linear, true)).
				Loops(9999, LoopType.Yoyo));
		HOTween.To(cp_BossCenter.transform, 0.7f, 
			new TweenParms().
				Prop("position", new PlugVector3Y(20, EaseType.Linear, true)).
				Loops(9999, LoopType.Yoyo));
	}
	
	/// <summary>
	/// Entrance: the black door appears, then LB, LT, RT, RB and CENTER follow after gaps of 2, 1,
	/// 0.5, 0.5 and 0.5 s, with a camera shake from LT onward. After 2.5 s all five vanish
	/// together, and 2 s later the first round always starts at LT.
	/// </summary>
	IEnumerator Start()//보스 등장
	{
		// Each shake moves this camera up to 10 units in x and y for 0.2 s.
		GameObject mainCameraObj = GameObject.FindWithTag ("MainCamera");
		cp_BlackDoor.gameObject.SetActive (true);
		cp_gameManager.cp_soundManagerEffect.MysteryBossAppear();
		yield return new WaitForSeconds (2);
		
		cp_BossLB.gameObject.SetActive (true);
		cp_gameManager.cp_soundManagerEffect.MysteryBossAppear();
		yield return new WaitForSeconds (1);
		
		cp_BossLT.gameObject.SetActive (true);
		cp_gameManager.cp_soundManagerEffect.MysteryBossAppear();
		iTween.ShakePosition (mainCameraObj, new Vector3 (10, 10, 0), 0.2f);
		yield return new WaitForSeconds (0.5f);
		
		Destroy(cp_BlackDoor.gameObject);
		
		cp_BossRT.gameObject.SetActive (true);
		cp_gameManager.cp_soundManagerEffect.MysteryBossAppear();
		iTween.ShakePosition (mainCameraObj, new Vector3 (10, 10, 0), 0.2f);
		yield return new WaitForSeconds (0.5f);
		
		cp_BossRB.gameObject.SetActive (true);
		cp_gameManager.cp_soundManagerEffect.MysteryBossAppear();
		iTween.ShakePosition (mainCameraObj, new Vector3 (10, 10, 0), 0.2f);
		yield return new WaitForSeconds (0.5f);
		
		cp_BossCenter.gameObject.SetActive (true);
		cp_gameManager.cp_soundManagerEffect.MysteryBossAppear();
		iTween.ShakePosition (mainCameraObj, new Vector3 (10, 10, 0), 0.2f);
		yield return new WaitForSeconds (2.5f);
		
		// HideBossShadow plays a disappear sound on each call, so together with the call below six
		// disappear sounds are triggered at once.
		HideBossShadow (StateOfMysteryBoss.CENTER);
		HideBossShadow (StateOfMysteryBoss.LT);
		HideBossShadow (StateOfMysteryBoss.LB);
		HideBossShadow (StateOfMysteryBoss.RT);
		HideBossShadow (StateOfMysteryBoss.RB);
		
		cp_gameManager.cp_soundManagerEffect.MysteryBossDisappear();
		
		yield return new WaitForSeconds (2);
		isAppearFinished = true;
		// Started by name because receiveAttack stops it with StopCoroutine("ChangeState"), which
		// only affects coroutines started with a string.
		StartCoroutine ("ChangeState", StateOfMysteryBoss.LT);
	}
	
	/// <summary>
	/// Runs one round for the given shadow: show it, wait afterAppearWaitTime, fire the shots with
	/// interval gaps, wait beforeDisappearWaitTime after the last shot, hide it, wait 2 s, then
	/// call NextAttackChoice. That call starts a fresh ChangeState, so rounds chain until
	/// receiveAttack stops them.
	/// </summary>
	public IEnumerator ChangeState(StateOfMysteryBoss _stateOf)//상태에 따라 코루틴 실행 (5가지 형태 공격 + 반복문으로 개당 발사갯수 조절)
	{
		// Recorded before any wait, so a hit at any point in the round hides the right shadow.
		stateOf = _stateOf;
		if (stateOf == StateOfMysteryBoss.LT) {
			ShowBossShadow (stateOf);
			yield return new WaitForSeconds (afterAppearWaitTime);
			for(int i=0; i<countOfFireBulletOfParabola; i++)
			{
				FireAttackBossShadow(stateOf);//현재 상태의 보스가 공격
				// The last shot waits beforeDisappearWaitTime instead of the interval. With a
				// count of 0 the loop is skipped and the shadow hides right after its warning
				// wait.
				if(i!=countOfFireBulletOfParabola-1)
				{
					yield return new WaitForSeconds (intervalTimeOfBulletFireParabola);//발사 간격
				}
				else
				{
					yield return new WaitForSeconds (beforeDisappearWaitTime);//그다음 보스 나타날때까지 기다리는 시간
				}
			}
			HideBossShadow (stateOf);
			yield return new WaitForSeconds (2.0f);
			
			// The next round runs as a new coroutine, and this one ends right after the call.
			NextAttackChoice();
		} 
		else if (stateOf == StateOfMysteryBoss.LB) {
			ShowBossShadow (stateOf);
			yield return new WaitForSeconds (afterAppearWaitTime);
			// LB uses the line count and interval. RT below mirrors LT, and RB mirrors LB.
			for(int i=0; i<countOfFireBulletOfLine; i++)
			{
				FireAttackBossShadow(stateOf);//현재 상태의 보스가 공격
				if(i!=countOfFireBulletOfLine-1)
				{
					yield return new WaitForSeconds (intervalTimeOfBulletFireLine);//발사 간격
				}
				else
				{
					yield return new WaitForSeconds (beforeDisappearWaitTime);//그다음 보스 나타날때까지 기다리는 시간
				}
			}
			HideBossShadow (stateOf);
			yield return new WaitForSeconds (2.0f);
			
			NextAttackChoice();
		} 
		else if (stateOf == StateOfMysteryBoss.RT) {
			ShowBossShadow (stateOf);
			yield return new WaitForSeconds (afterAppearWaitTime);
			for(int i=0; i<countOfFireBulletOfParabola; i++)
			{
				FireAttackBossShadow(stateOf);//현재 상태의 보스가 공격
				if(i!=countOfFireBulletOfParabola-1)
				{
					yield return new WaitForSeconds (intervalTimeOfBulletFireParabola);//발사 간격
				}
				else
				{
					yield return new WaitForSeconds (beforeDisappearWaitTime);//그다음 보스 나타날때까지 기다리는 시간
				}
			}
			HideBossShadow (stateOf);
			yield return new WaitForSeconds (2.0f);
			
			NextAttackChoice();
		} 
		else if (stateOf == StateOfMysteryBoss.RB) {
			ShowBossShadow (stateOf);
			yield return new WaitForSeconds (afterAppearWaitTime);
			for(int i=0; i<countOfFireBulletOfLine; i++)
			{
				FireAttackBossShadow(stateOf);//현재 상태의 보스가 공격
				if(i!=countOfFireBulletOfLine-1)
				{
					yield return new WaitForSeconds (intervalTimeOfBulletFireLine);//발사 간격
				}
				else
				{
					yield return new WaitForSeconds (beforeDisappearWaitTime);//그다음 보스 나타날때까지 기다리는 시간
				}
			}
			HideBossShadow (stateOf);
			yield return new WaitForSeconds (2.0f);
			
			NextAttackChoice();
		} 
		else if (stateOf == StateOfMysteryBoss.CENTER) {
			ShowBossShadow (stateOf);
			yield return new WaitForSeconds (afterAppearWaitTime);
			// In stage 1 the center fires 20 drops, so 19 gaps of 0.4 s (7.6 s) come before the
			// final 1.5 s wait.
			for(int i=0; i<countOfBulletOfCenter; i++)
			{
				FireAttackBossShadow(stateOf);//현재 상태의 보스가 공격
				if(i!=countOfBulletOfCenter-1)
				{
					yield return new WaitForSeconds (intervalTimeOfBulletFireCenter);//발사 간격
				}
				else
				{
					yield return new WaitForSeconds (beforeDisappearWaitTime);//그다음 보스 나타날때까지 기다리는 시간
				}
			}
			HideBossShadow (stateOf);
			yield return new WaitForSeconds (2.0f);
			
			NextAttackChoice();
		} 
	}
	
	/// <summary>
	/// Deactivates the chosen shadow, spawns the disappear effect 50 units above it at z -8, and
	/// plays the disappear sound. There is no check for whether the shadow was already hidden.
	/// </summary>
	public void HideBossShadow(StateOfMysteryBoss _wantStateOfBoss)
	{
		if (_wantStateOfBoss == StateOfMysteryBoss.CENTER) {
			cp_BossCenter.gameObject.SetActive (false);
			// The effect prefab is loaded by path from Resources on every call.
			Instantiate (Resources.Load ("Prefabs/Effects/Effect_MysteryBossDisappear"), 
				new Vector3 (cp_BossCenter.transform.position.x, cp_BossCenter.transform.position.y + 50, -8), Quaternion.identity);
		} else if (_wantStateOfBoss == StateOfMysteryBoss.LT) {
			cp_BossLT.gameObject.SetActive (false);
			Instantiate (Resources.Load ("Prefabs/Effects/Effect_MysteryBossDisappear"), 
				new Vector3 (cp_BossLT.transform.position.x, cp_BossLT.transform.position.y + 50, -8), Quaternion.identity);
		} else if (_wantStateOfBoss == StateOfMysteryBoss.LB) {
			cp_BossLB.gameObject.SetActive (false);
			Instantiate (Resources.Load ("Prefabs/Effects/Effect_MysteryBossDisappear"), 
				new Vector3 (cp_BossLB.transform.position.x, cp_BossLB.transform.position.y + 50, -8), Quaternion.identity);
		} else if (_wantStateOfBoss == StateOfMysteryBoss.RT) {
			cp_BossRT.gameObject.SetActive (false);
			Instantiate (Resources.Load ("Prefabs/Effects/Effect_MysteryBossDisappear"), 
				new Vector3 (cp_BossRT.transform.position.x, cp_BossRT.transform.position.y + 50, -8), Quaternion.identity);
		} else if (_wantStateOfBoss == StateOfMysteryBoss.RB) {
			cp_BossRB.gameObject.SetActive (false);
			Instantiate (Resources.Load ("Prefabs/Effects/Effect_MysteryBossDisappear"), 
				new Vector3 (cp_BossRB.transform.position.x, cp_BossRB.transform.position.y + 50, -8), Quaternion.identity);
		}
		cp_gameManager.cp_soundManagerEffect.MysteryBossDisappear();
	}
	
	/// <summary>
	/// Only activates the sprite and plays the appear sound. The shadow shows up wherever its
	/// bobbing tween currently has it.
	/// </summary>
	public void ShowBossShadow(StateOfMysteryBoss _wantStateOfBoss)
	{
		if (_wantStateOfBoss == StateOfMysteryBoss.LT) {
			cp_BossLT.gameObject.SetActive (true);
		} else if (_wantStateOfBoss == StateOfMysteryBoss.LB) {
			cp_BossLB.gameObject.SetActive (true);
		} else if (_wantStateOfBoss == StateOfMysteryBoss.RT) {
			cp_BossRT.gameObject.SetActive (true);
		} else if (_wantStateOfBoss == StateOfMysteryBoss.RB) {
			cp_BossRB.gameObject.SetActive (true);
		} else if (_wantStateOfBoss == StateOfMysteryBoss.CENTER) {
			cp_BossCenter.gameObject.SetActive (true);
		}
		cp_gameManager.cp_soundManagerEffect.MysteryBossAppear();
	}
	
	/// <summary>
	/// Spawns one bullet per call and aims it 1000 units sideways for corner shadows or 900 units
	/// down for the center. Only the four corner branches play the fire sound.
	/// </summary>
	public void FireAttackBossShadow(StateOfMysteryBoss _wantStateBoss)
	{
		if (_wantStateBoss == StateOfMysteryBoss.LT) {//왼쪽상단
			// LT spawns 30 units right of and 50 units above its shadow and arcs toward a point
			// 1000 units to the right. RT mirrors this with -30 and -1000.
			GameObject 	obj = Instantiate (refBulletObj, cp_BossLT.transform.position+new Vector3(30,50,0), Quaternion.identity) as GameObject;
			Bullet_WhiteCircle bullet = obj.GetComponent<Bullet_WhiteCircle> ();
			bullet.FireWithParabolaDirection (obj.transform.position + new Vector3 (1000, 0, 0), speedOfBulletWhiteCircleParabola);
			cp_gameManager.cp_soundManagerEffect.MysteryBossFire();
		} 
		else if (_wantStateBoss == StateOfMysteryBoss.LB) {//왼쪽하단
			// Line shots start at a fixed height of 310 and z -8, so only their x follows the
			// shadow, not its bobbing y.
			GameObject 	obj = Instantiate (refBulletObj, new Vector3(cp_BossLB.transform.position.x+30,310,-8), Quaternion.identity) as GameObject;
			Bullet_WhiteCircle bullet = obj.GetComponent<Bullet_WhiteCircle> ();
			bullet.FireWithLineDirectionGaro (obj.transform.position + new Vector3 (1000, 0, 0), speedOfBulletWhiteCircleLine, false);
			cp_gameManager.cp_soundManagerEffect.MysteryBossFire();
		} 
		else if (_wantStateBoss == StateOfMysteryBoss.RT) {//오른쪽 상단
			GameObject 	obj = Instantiate (refBulletObj, cp_BossRT.transform.position+new Vector3(-30,50,0), Quaternion.identity) as GameObject;
			Bullet_WhiteCircle bullet = obj.GetComponent<Bullet_WhiteCircle> ();
			// Same parabola as LT but mirrored, heading 1000 units to the left.
			bullet.FireWithParabolaDirection (obj.transform.position + new Vector3 (-1000, 0, 0), speedOfBulletWhiteCircleParabola);
			cp_gameManager.cp_soundManagerEffect.MysteryBossFire();
		} 
		else if (_wantStateBoss == StateOfMysteryBoss.RB) {//오른쪽 하단
			GameObject 	obj = Instantiate (refBulletObj, new Vector3(cp_BossRB.transform.position.x-30,310,-8), Quaternion.identity) as GameObject;
			Bullet_WhiteCircle bullet = obj.GetComponent<Bullet_WhiteCircle> ();
			bullet.FireWithLineDirectionGaro (obj.transform.position + new Vector3 (-1000, 0, 0), speedOfBulletWhiteCircleLine, false);
			cp_gameManager.cp_soundManagerEffect.MysteryBossFire();
		} 
		else if (_wantStateBoss == StateOfMysteryBoss.CENTER) {//보스 중앙
			GameObject	obj;
			// Random.Range(0,4) yields 0 to 3, so one drop in four is aimed near the character.
			if(Random.Range(0,4)==0)
			{
				// Looked up by the CHARACTER tag on every aimed drop, and its x gets -20 to 19 of
				// jitter.
				GameObject characterObj = GameObject.FindWithTag ("CHARACTER");
				obj = Instantiate (refBulletObj, 
					new Vector3 (characterObj.transform.position.x + Random.Range (-20, 20), 800, -8),
					Quaternion.identity) as GameObject;
			}
			else
			{
				 // Unaimed drops fall at any x from 30 to 929.
				 obj = Instantiate (refBulletObj, 
					new Vector3 (Random.Range (30, 930), 800, -8),
					Quaternion.identity) as GameObject;
			}
			Bullet_WhiteCircle bullet = obj.GetComponent<Bullet_WhiteCircle> ();
			// The target is 900 units below the y of 800 where the drop spawns, so it travels to y
			// -100.
			bullet.FireWithLineDirectionSero (obj.transform.position + new Vector3 (0, -900, 0), speedOfBulletWhiteCircleCenter);
		}
	}
	
	public void NextAttackChoice()
	{
		// The integer range gives 0 to 4, so each shadow has a one-in-five chance and the same
		// shadow can come up twice in a row.
		int randIndex = Random.Range (0, 5);
		if (randIndex == 0) {
			StartCoroutine ("ChangeState", StateOfMysteryBoss.LT);
		} 
		else if (randIndex == 1) {
			StartCoroutine ("ChangeState", StateOfMysteryBoss.LB);
		} 
		else if (randIndex == 2) {
			StartCoroutine ("ChangeState", StateOfMysteryBoss.RT);
		} 
		else if (randIndex == 3) {
			StartCoroutine ("ChangeState", StateOfMysteryBoss.RB);
		} 
		else if (randIndex == 4) {
			StartCoroutine ("ChangeState", StateOfMysteryBoss.CENTER);
		}
	}
	
	/// <summary>
	/// A hit hides whichever shadow is active, plays the kill effect 40 units above it, and cancels
	/// the running round before choosing a new one; during the entrance, Start launches the first.
	/// </summary>
	public override void receiveAttack ()
	{
		Vector3 killPos = new Vector3 (0.0f, 0.0f, 0.0f);
		// After a round's HideBossShadow, stateOf still names that shadow during the 2 s pause. A
		// hit then hides the already hidden shadow and spawns its effects again.
		if (stateOf == StateOfMysteryBoss.LT) {
			killPos = cp_BossLT.transform.position+new Vector3(0,40,0);
			HideBossShadow (StateOfMysteryBoss.LT);
		} else if (stateOf == StateOfMysteryBoss.LB) {
			killPos = cp_BossLB.transform.position+new Vector3(0,40,0);
			HideBossShadow (StateOfMysteryBoss.LB);
		} else if (stateOf == StateOfMysteryBoss.RT) {
			killPos = cp_BossRT.transform.position+new Vector3(0,40,0);
			HideBossShadow (StateOfMysteryBoss.RT);
		} else if (stateOf == StateOfMysteryBoss.RB) {
			killPos = cp_BossRB.transform.position+new Vector3(0,40,0);
			HideBossShadow (StateOfMysteryBoss.RB);
		} else if (stateOf == StateOfMysteryBoss.CENTER) {
			killPos = cp_BossCenter.transform.position+new Vector3(0,40,0);
			HideBossShadow (StateOfMysteryBoss.CENTER);
		}
		
		Instantiate (Resources.Load ("Prefabs/Effects/Effect_MonsterKill2"), killPos, Quaternion.Euler (0, 0, 0)); //소멸이펙트
		
		// Cancels the round that is running by name, so the restart below doesn't leave two rounds
		// chaining in parallel.
		StopCoroutine ("ChangeState");
		// This method does not change countOfRemainDefence. While it is zero or less, a hit hides
		// the shadow and no new round starts.
		if (countOfRemainDefence <= 0) {
			//사망
		} 
		else if (isAppearFinished) {
			// A new random round starts at once, skipping the 2 s pause a finished round would
			// have had.
			NextAttackChoice();
		}
	}
}
