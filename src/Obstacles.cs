using UnityEngine;

/// <summary>
/// Shared base for field hazards; stops tweens and pending Invoke calls when disabled.
/// </summary>
public class Obstacles : MonoBehaviour 
{
	
	// 장애물 종류
	public enum ObstaclesKindOf
	{
		// 초록색 커다란 발
		GreenBigFoot,			// 도둑맞은 고대 유물 창고 , 설동굴 , 고대 비밀의 저장고 
		
		// 동상
		IceSpikeObstacle,		// 고드름 , 설동굴
		
		// 철핀 탱크
		IronPinTank,			// 철핀 탱크
		
		// 철핀 판지
		IronPinPanel,			// 철벽용광로
		
		// 기계팔 로봇 보스다리
		MachineBossBigRobotLeg,	// 기계 군단의 침공 2차
		
		// 톱니
		Topni, // 도둑맞은 금고
		
		// 검은 막대 벽
		BlackBar,// 기계 군단의 침공 1차
	};
	
	public GameObject obstacleObj;
	
	public ObstaclesKindOf kindOf;
	
	
	/// <summary>
	/// Unity calls OnDisable also just before destruction, so cleanup also runs when the hazard is
	/// destroyed.
	/// </summary>
	void OnDisable()
	{
		try
		{
			Holoville.HOTween.HOTween.Kill( this.gameObject );
			iTween.Stop( this.gameObject );
			CancelInvoke();
		}catch( System.Exception e )
		{			
			return;
		}
	}
	
	void OnDstroy()
	{
		try
		{
			Holoville.HOTween.HOTween.Kill( this.gameObject );
			iTween.Stop( this.gameObject );
			CancelInvoke();
		}catch( System.Exception e )
		{			
			return;
		}
	}
}
