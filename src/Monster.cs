using UnityEngine;

/// <summary>
/// Shared base for monsters: reward values, movement type, facing and current state.
/// </summary>
public class Monster : MonoBehaviour 
{


	public GlobalHeader.MonsterKindOf kindOf;
	
	// 공격력
	public int attackPower;
	
	// 경험치
	public int rewardExp;
	
	// 보상금
	public int rewardGold;
	
	// 몬스터 종류
	public enum MonsterActionType
	{
		// 아래로부터 나타남 , 몹은 양옆의 좌우로 걸으면서 이동 항상 Walking 모드 
		FromDownWalkTwoSide,
		
		// 아래로부터 나타남 , 몹은 양옆의 좌우로 걸으면서 이동 , 중간의 간헐적 방향전환
		FromDownWalkTwoSideChangeDirection,
		
		// 아래로 부터 나타남 , 몹은 양옆의 좌우로 걸으면서 이동, 중간의 간헐적 방향전환 , 가끔 정지한 후에 다시 방향 전환
		FromDownWalkAndStopAndChangeDirection,
		
		// 위치를 숨기기, 일정 간격으로 나타나기 , Jumping -> 울음소리 -> 착지
		HideAndJump,
		
		// 위에서 아래로 내려옴, 걷기, 랜덤하게 뛰기
		FallAndWalkAndRun,
		
		// 위에서 아래로 내려옴 , 걷기, 잠깐씩 방향 전환
		FallAndWalkAndChangeDirection,
		
		// 양측 벽으로 이동 , 일정 간격으로 방향 전환 , 대포형 총알 발사 
		TwoSideCannon,
		
		// 양측 벽으로 이동 , 일정 간격으로 방향 전환, 돌덩이 총알 발사
		TwoSideRockThrow,
		
		// 위에서 아래로 내려옴 , 둥둥이 , 일정 간격으로 정지 기능 많이 가중치를 갖음 , 아이템을 나타난 주인공 방향으로 다가오는 것 추적
		DoongDoongAndFollowCharacter,
		
		DoongDoongAndFollowCharacterAndSpawnLegFish,
		
		SpawnFromOtherMonFallWalkTwoSide,
		
		CrazyDog,
		
		Baloon,
		
		BlackCircle,
	}
	public MonsterActionType monsterActionType;
	
	
	// 보스 몹 or 클라이언트의 보스 스킬 몹체 방향
	public enum DirectionOfMonster {
	 Stop , Left , Right , Down , Up , LT , RT , LB , RB , Custom	
	};
	public DirectionOfMonster direction;
	
	// 몹의 State 
	public enum StateOfMonster
	{
		None,
		
		// 아래에서 Upping 상태 -> AppearJumpping 상태
		Upping,
		
		// 아래에서 Upping 상태로 올라와서 점프이동 -> Walking 상태로 변경
		AppearJumpping,
		
		// 왼쪽이동 또는 오른쪽 이동을 시작한다.
		Walking,
		
		// 점프한다.
		Jumping,
		
		// 쉰다.
		RestOnTheGround,
		
		// 은신
		Hiding,
		
		// 생성된 상태로 위에서 떨어진다.
		Falling,
		
		// 걷다가 뛰기로 변경한다.
		ReadyRun,
		
		// 뛴다 
		Run, 
		
		// 날아다닌다. 
		Fly,
		
		
		// 이벤트 상으로 생성 련출을 한다.
		Spawn
		
		
	};
	/// <summary>
	/// While true the monster ignores hits; ChangeState in subclasses clears it.
	/// </summary>
	public bool isMujuk;
	public StateOfMonster stateOfMonster;
	
	
	
	/// <summary>
	/// Subclasses set this to false while the creature must not be hit.
	/// </summary>
	public bool isCollisionAvailable = true;
	
	
	/// <summary>
	/// Kills tweens, iTween motions and pending Invoke calls so no callback runs on a disabled or
	/// destroyed object.
	/// </summary>
	void OnDisable()
	{
		Holoville.HOTween.HOTween.Kill( this.gameObject );
		iTween.Stop( this.gameObject );
		CancelInvoke();
	}
	
	void OnDestroy()
	{
		Holoville.HOTween.HOTween.Kill( this.gameObject );
		iTween.Stop( this.gameObject );
		CancelInvoke();
	}
	
	
	
	
}
