using UnityEngine;

/// <summary>
/// Static wrapper over ES2 keys. Every persisted value lives under one of the tag strings below, so
/// renaming a tag leaves data already saved under the old tag unreachable.
/// </summary>
public class FileManager : MonoBehaviour
{//게임 전체에서 필요한 데이터 저장 및 불러오기
	private const string ID_FIRST_INSTALL_VERSION = "myFile.txt?tag=installVersion"; //최초 설치한 버전을 적는다.
	private const string ID_CHARACTER_MAX_LEVEL = "myFile.txt?tag=maxLevel"; //캐릭터 최고레벨을 적는다.
	private const string ID_COIN_COUNT = "mtFile.txt?tag=coinCount"; // 게임 전체 코인을 적는다 ( 상점에서 돈을 사는 경우 // 상점에서 돈을 쓰는 경우 )
	/// <summary>
	/// This is only a prefix. The enum's integer value is appended, so box kind 3 is stored under
	/// this tag followed by "3". Reordering BoxKindOf changes which saved flag belongs to which
	/// box.
	/// </summary>
	private const string ID_BOX_BUY_PREFIX = "mtFile.txt?tag=boxBuyPrefix"; // 박스 구매에 대한 확인 플래그 : ID명 + 박스 종류별로 o x로 기록
	/// <summary>
	/// Same scheme as the box prefix, keyed by the CharacterType integer value.
	/// </summary>
	private const string ID_CHARACTER_BUY_PREFIX = "mtFile.txt?tag=characterBuyPrefix"; // 캐릭터 구매에 대한 플래그 : ID명 + 캐릭타입별로 o x 로 기록 
	private const string ID_MONSTER_KILL_COUNT = "mtFile.txt?tag=monsterKillCount"; // 총 몬스터 죽인 수 적는다.
	private const string ID_BOSS_KILL_COUNT= "mtFile.txt?tag=bossKillCount"; // 총 보스 죽인 수 적는다.




	#region 비정상종료 기록 파일
	/// <summary>
	/// This flag is written separately from the snapshot below. Readers rely on it to decide
	/// whether the snapshot keys exist at all.
	/// </summary>
	private const string ID_UNUSUAL_IS_POWER_EXIT = "mtFile.txt?tag=unusualPowerExit"; //비정상종료 여부
	private const string ID_UNUSUAL_CHARACTER_LEVEL = "mtFile.txt?tag=unusualPowerCharacterLevel"; //비정상 종료시 저장할 캐릭터레벨
	private const string ID_UNUSUAL_EXP_MAX = "mtFile.txt?tag=unusualPowerExpMax"; //비정상 종료시 현재 레벨 에서 경험치 경험치 max값
	private const string ID_UNUSUAL_EXP_CURRENT = "mtFile.txt?tag=unusualPowerExpCurrent"; //비정상 종료시 저장할 경험치
	private const string ID_UNUSUAL_ENERGY_MAX = "mtFile.txt?tag=unusualPowerEnergyMax"; //비정상 종료시 저장할 최대 에너지값
	private const string ID_UNUSUAL_ENERGY_CURRENT = "mtFile.txt?tag=unusualPowerEnergyCurrent"; //비정상 종료시 저장할 현재 에너지값
	private const string ID_UNUSUAL_CHARACTER_TYPE= "mtFile.txt?tag=unusualPowerCharacterType"; // 저장할 현재 캐릭타입값
	private const string ID_UNUSAUL_BOX_KINDOF= "mtFile.txt?tag=unusualPowerBoxKindOf"; // 저장할 현재 박스 장비값
	private const string ID_UNUSUAL_WEAPON_KINDOF = "mtFile.txt?tag=unusualPowerWeaponKindOf"; // 저장할 현재 무기종류
	private const string ID_UNUSUAL_STAGE_KINDOF = "mtFile.txt?tag=unusualPowerStageKinfOf"; // 저장할 스테이지종류
	private const string ID_UNUSUAL_ROTATIONCOUNT = "mtFile.txt?tag=unusualPowerRotationCount"; // 저장할 로테이션카운트
	private const string ID_UNUSUAL_IS_SPIKESHOES = "mtFile.txt?tag=unusualPowerSpikeShoes"; //저장할 가시신발여부
	private const string ID_UNUSUAL_HAVE_BOMB= "mtFile.txt?tag=unusualPowerHaveBomb"; //저장할 폭탄 보유여부

	#endregion




	//처음 앱 설치로 접근시 사용할 내장 함수
	public static void WriteFirstInstallVersion()
	{//최초 접근시 설치 버전을 적는다.
		// A result of 0 means nothing was recorded, because the reader returns 0 for a missing
		// key. This keeps the first installed version from being overwritten on later runs.
		int previousVerField=FileManager.ReadFirstInstallVersion();
		if(previousVerField!=0)
		{//이미 최초 설치 버전을 기록했다면 리턴.
			return;
		}
		Debug.Log("설치하고 처음으로 이어플의 설치 버전을 기록한다 : "+GlobalHeader.VERSION);
		ES2.Save(GlobalHeader.VERSION,ID_FIRST_INSTALL_VERSION);
	}
	//설치 버전을 읽는다.
	public static int ReadFirstInstallVersion()
	{//최초 설치 버전을 읽는다.
		if(ES2.Exists(ID_FIRST_INSTALL_VERSION))
		{
			return ES2.Load<int>(ID_FIRST_INSTALL_VERSION);
		}
		else
		{
			return 0; //설치 버전이 없으면 0이 나온다.
		}
	}
	//캐릭터 레벨
	public static void writeCharacterMAXLevel(int _level)
	{//캐릭터 최고레벨 적는다.
        // Only a strictly higher level is saved, so the stored maximum never drops through this
        // method. An equal or lower level is ignored.
        int previousLevel = FileManager.readCharacterMAXLevel();
        if (_level > previousLevel)
        {
            Debug.Log("Character Level Recorded!");
            ES2.Save(_level, ID_CHARACTER_MAX_LEVEL);
        }
	}
	public static int readCharacterMAXLevel()
	{//캐릭터 최고레벨을 읽는다.
		int _level;
		if (ES2.Exists(ID_CHARACTER_MAX_LEVEL))
		{
			_level=ES2.Load<int>(ID_CHARACTER_MAX_LEVEL);
		}
		else
		{
			_level=0;
		}
		return _level;
	}

	// 코인 
	public static void addCoinCount(int _count)
	{//코인 갯수에 추가
		// Read-modify-write on the stored total. A missing key counts as 0, so the first add of
		// 100 stores 100.
		int _countHave=FileManager.readCoinCount();
		_countHave+=_count;
		ES2.Save(_countHave,ID_COIN_COUNT);
	}
	public static void writeCoinCount(int _count)
	{//코인 적는다.
		ES2.Save(_count,ID_COIN_COUNT);
	}
	public static void spendCoinCount(int _count)
	{//코인 사용
		// The subtraction is stored without a range check. Spending 50 from 30 stores -20.
		int _countHave=FileManager.readCoinCount();
		_countHave-=_count;
		ES2.Save(_countHave,ID_COIN_COUNT);
	}
	public static int readCoinCount()
	{//코인 읽는다.
		int _count;
		if (ES2.Exists(ID_COIN_COUNT))
		{
			_count=ES2.Load<int>(ID_COIN_COUNT);
		}
		else
		{
			_count=0;
		}
		return _count;
	}

	// 박스 구매 확인
	public static void BoxBuyWithKindOf(GlobalHeader.BoxKindOf _kindOf)
	{
		// Buying writes true. A kind that was never bought has no key at all.
		string _id=ID_BOX_BUY_PREFIX+(int)_kindOf ; // 박스의 종류별로 ID가 다르다.
		ES2.Save(true,_id);
	}
	public static bool ReadBoxBuyWithKindOf(GlobalHeader.BoxKindOf _kindOf)
	{
		string _id=ID_BOX_BUY_PREFIX+(int)_kindOf ; // 박스의 종류별로 ID가 다르다.
		// An absent key is read as not bought, so an unbought kind needs no entry.
		if(ES2.Exists(_id)==false)
		{
			return false ;
		}
		return ES2.Load<bool>(_id);


	}



	// 캐릭터 구매 확인
	public static void CharacterBuyWithKindOf(GlobalHeader.CharacterType _type)
	{
		string _id=ID_CHARACTER_BUY_PREFIX+(int)_type ; // 캐릭타입별로 ID가 다르다.
		ES2.Save(true,_id);
	}
	public static bool ReadCharacterBuyWithKindOf(GlobalHeader.CharacterType _type)
	{
		string _id=ID_CHARACTER_BUY_PREFIX+(int)_type ; // 캐릭타입별로 ID가 다르다.
		if(ES2.Exists(_id)==false)
		{
			return false ;
		}
		return ES2.Load<bool>(_id);
	}






	#region 비정상 종료시 자료를 보관할 파일
	/// <summary>
	/// Saves a snapshot of a running game for resuming after an abnormal exit. Enums are stored as
	/// their int values, so reordering CharacterType, BoxKindOf, WeaponKindOf or StageKindOf
	/// changes what an existing snapshot restores to.
	/// </summary>
	public static void WriteUnusualPowerExitWithDatas(int characterLevel,int expMax, int expCurrent, int energyMax, int  energyCurrent, GlobalHeader.CharacterType _characterType,GlobalHeader.BoxKindOf _boxKindOf,GlobalHeader.WeaponKindOf _weaponKindOf,GlobalHeader.StageKindOf _stageKindOf, int rotationCount, bool isSpikeShoes, bool isHaveBomb)
	{//비정상 종료시 데이터를 보관한다.
        Debug.Log("FileManager Data Save!>> LV :"+ characterLevel  + "\nexpMax:"+ expMax+"\n expCurrent:"+ expCurrent+"\n energyMax :"+ energyMax+"\n energyCurrent:"+ energyCurrent+ "\n character Type:"+_characterType+ "\n boxKindOf : "+ _boxKindOf+ "\n weaponKindOf :"+ _weaponKindOf +"\n stageKindOf:"+_stageKindOf + "\n rotationCount:"+ rotationCount + "\n isSpikeShoes :"+ isSpikeShoes + "\n isHaveBom :"+ isHaveBomb);
		Debug.Log("FileManager>>비정상종료를 대비하기위한 데이터저장!");
		ES2.Save(characterLevel,ID_UNUSUAL_CHARACTER_LEVEL);
		ES2.Save(expMax,ID_UNUSUAL_EXP_MAX);
		ES2.Save(expCurrent,ID_UNUSUAL_EXP_CURRENT);
		ES2.Save(energyMax,ID_UNUSUAL_ENERGY_MAX);
		ES2.Save(energyCurrent,ID_UNUSUAL_ENERGY_CURRENT);
		ES2.Save((int)_characterType,ID_UNUSUAL_CHARACTER_TYPE);
		ES2.Save((int)_boxKindOf,ID_UNUSAUL_BOX_KINDOF);
		ES2.Save((int)_weaponKindOf,ID_UNUSUAL_WEAPON_KINDOF);
		ES2.Save((int)_stageKindOf,ID_UNUSUAL_STAGE_KINDOF);
		ES2.Save(rotationCount,ID_UNUSUAL_ROTATIONCOUNT);
		ES2.Save(isSpikeShoes,ID_UNUSUAL_IS_SPIKESHOES);
		ES2.Save(isHaveBomb,ID_UNUSUAL_HAVE_BOMB);


	}
	public static void WriteUnusualPowerExitSetCheck(bool _check)
	{
		ES2.Save(_check,ID_UNUSUAL_IS_POWER_EXIT);
	}
	public static bool ReadIsUnusualPowerExit()
    {//비정상종료 확인.
		// A missing key means no abnormal exit was ever flagged.
		if(ES2.Exists(ID_UNUSUAL_IS_POWER_EXIT)==false)
		{
			return false;
		}
		return ES2.Load<bool>(ID_UNUSUAL_IS_POWER_EXIT);
    }
	//저장된 데이터 읽는 메소드..
	public static int ReadUnusualPowerExitCharacterLevel()
	{
		return ES2.Load<int>(ID_UNUSUAL_CHARACTER_LEVEL);
	}
	public static int ReadUnusualPowerExitExpMax()
	{
		return ES2.Load<int>(ID_UNUSUAL_EXP_MAX);
	}
	public static int ReadUnusualPowerExitExpCurrent()
	{
		return ES2.Load<int>(ID_UNUSUAL_EXP_CURRENT);
	}
	public static int ReadUnusualPowerExitEnergyMax()
	{
		return ES2.Load<int>(ID_UNUSUAL_ENERGY_MAX);
	}
	public static int ReadUnusualPowerExitEnergyCurrent()
	{
		return ES2.Load<int>(ID_UNUSUAL_ENERGY_CURRENT);
	}
	/// <summary>
	/// Returns the raw int, and the caller casts it back to the enum. A value saved under an older
	/// enum order maps to whatever now sits at that position.
	/// </summary>
	public static int ReadUnusualPowerExitCharacterType()
	{
		return ES2.Load<int>(ID_UNUSUAL_CHARACTER_TYPE);
	}
	public static int ReadUnusualPowerExitWeaponKindOf()
	{
		return ES2.Load<int>(ID_UNUSUAL_WEAPON_KINDOF);
	}
	public static int ReadUnusualPowerExitBoxKindOf()
	{
		return ES2.Load<int>(ID_UNUSAUL_BOX_KINDOF);
	}
	public static int ReadUnusualPowerExitStageKinfOf()
	{
		return ES2.Load<int>(ID_UNUSUAL_STAGE_KINDOF);
    }
	public static int ReadUnusualPowerExitRotationCount()
    {
    	return ES2.Load<int>(ID_UNUSUAL_ROTATIONCOUNT);
    }
	public static bool ReadUnusualPowerExitIsSpikeShoes()
    {
    	return ES2.Load<bool>(ID_UNUSUAL_IS_SPIKESHOES);
    }
	public static bool ReadUnusualPowerExitIsHaveBomb()
    {
    	return ES2.Load<bool>(ID_UNUSUAL_HAVE_BOMB);
	}
	#endregion

	//몬스터 잡은 수
	public static void writeMonsterKillCount(int count)
    {
		ES2.Save(count,ID_MONSTER_KILL_COUNT);
    }

	/// <summary>
	/// A missing key reads as 0, so counting starts from zero on a fresh install.
	/// </summary>
	public static int readMonsterKillCount()
    {
		int count = 0;
		if (ES2.Exists(ID_MONSTER_KILL_COUNT) == false)
        {
			return count;
        }
		count = ES2.Load<int>(ID_MONSTER_KILL_COUNT);
		return count;
    }

	//보스몬스터 잡은 수
	public static void writeBossKillCount(int count)
    {
		ES2.Save(count, ID_BOSS_KILL_COUNT);
    }

	public static int readBossKillCount()
    {
		int count = 0;
		if (ES2.Exists(ID_BOSS_KILL_COUNT) == false)
        {
			return count;
        }
		count = ES2.Load<int>(ID_BOSS_KILL_COUNT);
		return count;
    }



	#region 치트시 데이터 초기화하는 메소드
	public static void clearCoinCount()
	{//코인주머니 초기화
		ES2.Save(0,ID_COIN_COUNT);
	}
	public static void ClearBoxPurcheased()
	{// 박스 구매내역 초기화
		// The loop bound of 30 covers every BoxKindOf value (LastIndex is 16). It writes false
		// instead of deleting, so the keys exist afterwards and the reader returns the stored
		// false.
		for(int i=0; i <30 ; ++i)
		{
			string _id=ID_BOX_BUY_PREFIX+i ; 
			ES2.Save(false,_id);
		}
	}
	public static void ClearCharacterPurcheased()
	{// 캐릭터 구매내역 초기화
		// The loop bound of 10 covers the three CharacterType values. Each key is set to false,
		// not removed.
		for(int i=0; i <10 ; ++i)
		{
			string _id=ID_CHARACTER_BUY_PREFIX+i; // 캐릭타입별로 ID가 다르다.
			ES2.Save(false,_id);
		}
	}
	#endregion



}
