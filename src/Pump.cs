/*
 * Spawns one kind of monster or obstacle prefab on a repeating timer. RegisterScheduler converts
 * the PumpingKindOf value to a string and passes it to InvokeRepeating, so each enum name must
 * exactly match a spawn method here; the method name is what counts, not the prefab name
 * (RockThrower loads RockThrowMon). Each spawn method loads its prefab from Resources and
 * instantiates it, and the first call sets isPumping. When endTime is nonzero, FinishPumping later
 * reports this pump to the object tagged PUMPING_MACHINE. FinishPumping does not stop the
 * repeating spawns itself; disabling the component does, through OnDisable.
 */
using UnityEngine;

// 펌핑에 필요한 데이터.
public class Pump : MonoBehaviour 
{
	/// <summary>
	/// The toast shows the configured startTime, not the current game time.
	/// </summary>
	public bool isDebuging;  // 몬스터가 나올 때 마다 Time출력을 원할 때 설정한다.
	/// <summary>
	/// Stays false until the first spawn, which lets the debug toast appear only once per pump.
	/// </summary>
	public bool isPumping; // 펌핑중인가?
	public PumpingMachine.PumpingKindOf kindOf; // 펌핑 종류.
	public float startTime; // 펌프 생성후 적용 펌핑 시작 시간.
	public float endTime;  // 펌프 생성후 적용 펌핑을 계속 진행할 시간.
	public float intervalTime;  // invoke간의 실행 간격.
	public string ID; // 펌핑과 펌프의 연결을 파악할 수 있도록 하는 ID.

	// 펌핑 정지시.
	void OnDisable ()
	{
		// Clears both the repeating spawn and any pending FinishPumping call; enabling the
		// component again does not restart them.
		CancelInvoke();
	}
	
	// 펌핑 - Green Head.
	void GreenHead()
	{
		// True only on the first invocation, because the next line sets isPumping.
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		// Instantiate throws when Resources.Load finds nothing at the path, so the prefab must
		// exist under a Resources folder.
		Instantiate(Resources.Load("Prefabs/Monsters/GreenHead"));
	}
	
	// 펌핑 - Yellow Head.
	void YellowHead()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/YellowHead"));
	}
	
	// 펌핑 - Red Head.
	void RedHead()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/RedHead"));
	}
	
	// 펌핑 - Green Octopus.
	void GreenOctopus()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/GreenOctopus"));
	}
	
	// 펌핑 - Red Octopus.
	void RedOctopus()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/RedOctopus"));
	}
	
	// 펌핑 - GreenWorm.
	void GreenWorm()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/GreenWorm"));
	}
	
	// 펌핑 - PurpleJumpMon.
	void PurpleJumpMon()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/PurpleJumpMon"));
	}
	
	// 펌핑 - SkinCannon.
	void SkinCannon()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/SkinCannon"));
	}
	
	// 펌핑 - FlySlime.
	void FlySlime()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/FlySlime"));
	}
	
	// 펌핑 - SnowMungchi.
	void SnowMungchi()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/SnowMungchi"));
	}
	
	// 펌핑 - RockThrowMon.
	void RockThrower()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		// The method is named RockThrower, so the enum value must be RockThrower, although the
		// prefab is RockThrowMon.
		Instantiate(Resources.Load("Prefabs/Monsters/RockThrowMon"));
	}
	
	// 펌핑 - ToothGolem.
	void ToothGolem()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/ToothGolem"));
	}
	

	// 펌핑 - FlyZombie.
	void FlyZombie()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/FlyZombie"));
	}
		
	// 펌핑 - CrazyDog.
	void CrazyDog()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/CrazyDog"));
	}

	// 펌핑 - DrillMan.
	void DrillMan()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/DrillMan"));
	}		
	
	// 펌핑 - RobotChild.
	void RobotChild()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/RobotChild"));
	}		

	// 펌핑 - Baloon.
	void Baloon()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/Baloon"));
	}		
	
	// 펌핑 - BlackCircle.
	void BlackCircle()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Monsters/BlackCircle"));
	}		
	
	
	// 펌핑 - GreenBigFoot.
	void GreenBigFoot()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		// Obstacle kinds load from the Obstacles folder rather than Monsters.
		Instantiate(Resources.Load("Prefabs/Obstacles/GreenBigFoot"));
	}
	
	// 펌핑 - BlackBar.
	void BlackBar()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Obstacles/BlackBar"));
	}
	
	// 펌핑 - IronPinPanel.
	void IronPinPanel()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		// The prefab name has an Obstacle suffix that the method name lacks.
		Instantiate(Resources.Load("Prefabs/Obstacles/IronPinPanelObstacle"));
	}
	
	
	// 펌핑 - IronTank.
	void IronPinTank()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Obstacles/IronPinTankObstacle"));
	}	
	
	
	// 펌핑 - RobotBigLeg.
	void RobotBigLeg()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Obstacles/RobotBigLeg"));
	}		

	// 펌핑 - Topni.
	void Topni()
	{
		if(this.isPumping == false && isDebuging)
			InterfaceGUI.ShowToastMessage("TIME : " + startTime, 2);
		
		this.isPumping = true;
		Instantiate(Resources.Load("Prefabs/Obstacles/Topni"));
	}		


	// 펌핑 시간을 등록한다.
	public void RegisterScheduler(PumpingMachine.PumpingKindOf _kindOf, float _startTime, float _endTime, float _intervalTime, string _ID)
	{
		this.startTime = _startTime;
		this.endTime = _endTime;
		this.intervalTime = _intervalTime;
		this.ID = _ID;
		// For example, ID "A3" names the object "PUMP_A3", which makes it easy to find in the
		// hierarchy.
		this.gameObject.name = "PUMP_" + _ID;
		this.kindOf = _kindOf;
		
		// The enum's name becomes the method name that Invoke looks up by reflection.
		string stringKind = _kindOf.ToString();
		 
		// For example, startTime 5 and intervalTime 2 call the spawn method 5, 7, 9 and so on
		// seconds after registration.
		InvokeRepeating(stringKind, _startTime, _intervalTime);
		
		// 0이면 끝나지 않음.
		if(_endTime != 0)
		{
			// This reduces to _endTime, so both times are measured from registration; for example,
			// start 5 and end 20 schedule FinishPumping at 20 s.
			float pumpingTime = _startTime + (_endTime - _startTime);
			Invoke("FinishPumping", pumpingTime);
		}		
	}
	
	
	// 펌핑 종료.
	void FinishPumping()
	{
		try
		{
			// FindWithTag returns null when no such object exists, and the resulting
			// NullReferenceException is caught and logged below.
			GameObject pumpingMachineObj = GameObject.FindWithTag("PUMPING_MACHINE");
			// Passes the pump itself, so the receiver can read its kindOf, ID and timing fields.
			pumpingMachineObj.SendMessage("Delegate_PumpWhenFinish", this );
		}
		catch (System.Exception ex)
		{
			Debug.Log(ex);
		}
	}
}
