/*
 * Two-hit plant shield for the plant boss: it starts hidden, reappears after a ground-smoke
 * effect, drops to half height on the first hit and hides on the second, then after a delay asks
 * the boss by SendMessage to revive it. Weapon contacts are only reported to the boss; energy
 * changes only through HitPlantzShieldWithRevivalTime.
 */
using UnityEngine;

public class Shield_PlantzBoss : Shield {
	
	
	public GameObject bossPlantz;
	public bool isCanBlocking;   // 무적의 여부
	
	
	private Transform OWN_transform;
	private GameObject OWN_gameObject;
	
	private int countOfMaxEnergy;
	private int countOfRemainEnergy;  // 현재 에너지 
	
	
	void Awake() {
		this.countOfRemainEnergy = 2;
		this.countOfMaxEnergy = 2;
		this.isCanBlocking = false;
		this.OWN_transform = this.transform;
		this.OWN_gameObject = this.gameObject;
	}
	
	
	// Use this for initialization
	void Start () {
		this.gameObject.SetActive(false);
	}
	
	
	// 쉴드 줄기 다시 나오게 
	public void AppearPlantzShield() {
		this.countOfRemainEnergy = this.countOfMaxEnergy;
		this.OWN_transform.localScale = new Vector3(1, 1, 1);
		
		// 땅에 나오는 이펙트 보여줌
		Object.Instantiate(Resources.Load("Prefabs/Effects/Effect_Plantz_Appear_Particle"), 
			new Vector3(this.OWN_transform.position.x-10, this.OWN_transform.position.y, -20), Quaternion.identity);
		// Blocking and visibility come back only when this callback runs 2 seconds later.
		Invoke("CallbackAfterFinishGroundSmokeParticle", 2);
	}
	
	
	// 쉴드가 타격됨
	public void HitPlantzShieldWithRevivalTime(float _revivalTime) {
		this.countOfRemainEnergy --;
		
		// Drops any pending revival, so only the newest delay can fire.
		CancelInvoke("CallbackWhenRevivalTime");
		
		// With 2 energy, the first hit leaves 1 and halves the height; the next leaves 0 and hides
		// the shield, as would any value other than 1.
		if(this.countOfRemainEnergy == 1) {
			this.OWN_transform.localScale = new Vector3(1, 0.5f, 1);
		}
		else {		
			this.gameObject.SetActive(false);		
			this.isCanBlocking = false;
			
			Invoke("CallbackWhenRevivalTime", _revivalTime);
		}
	}
	
	
	public void CallbackAfterFinishGroundSmokeParticle() {
		this.isCanBlocking = true;
		this.gameObject.SetActive(true);
	}
	
	
	// 쉴드가 일정시간 후 부활됨
	public void CallbackWhenRevivalTime() {
		bossPlantz.SendMessage("OnPlantzShieldWhenRevivalTime", this.OWN_gameObject);
	}
	
	
	void OnTriggerEnter(Collider _other) {
 		if(_other.tag == "WEAPON") {
			bossPlantz.SendMessage("OnPlantzShieldCollisionWeapon", this.OWN_gameObject);
		}
	}
}
