/*
 * Floats a monster at a fixed height, entering from the left or right edge, bobbing up and down,
 * and drifting each frame toward the character's x. On an interval set by the stage, it drops a
 * LegFish monster below itself and pauses its own drift for half a second. stateOfMonster is
 * shared by the spawner, the resume callback and Update, which moves only while the state is Fly.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

//============================================================
//  둥둥 추쫓 다리 생성 몬스터
//============================================================
public class DoongDoongFollowCharactSpawnLegFish : Monster
{


    #region PRIVATE_VARIBALES
    Transform OWN_transform;
    Transform characterTransform;                          ///< 캐릭터 transform

    #endregion


    #region PUBLIC_VARIABLES

    /// <summary>
    /// 쫓아오는 스피드
    /// </summary>
    public float speedOfFollowCharacter = 50.0f;

    /// <summary>
    /// 하늘에 머물러 있는 높이
    /// </summary>
    public float heightOfAir = 560.0f;

    /// <summary>
    /// 다리를 생성하는 시간 간격
    /// </summary>
    public float intervalTimeSpawnLegFish = 8.0f;

    #endregion



    void Awake()
    {

        OWN_transform = this.transform;


        //< 캐릭터 transform 정보
        GameObject characterObj = GameObject.FindWithTag("CHARACTER");
        characterTransform = characterObj.transform;
    }


    void Start()
    {


        //< stage 에 따라 초기 속도 값 달라짐
        MyShared shared = MyShared.shared();
        // Higher stages move faster and spawn more often. Stage 1 is 50 units/s with a spawn every
        // 8 s, stage 4 is 120 units/s every 2.5 s, and any count other than 1 to 4 gives 150
        // units/s every 1.8 s.
        if (shared.rotationStageCount == 1)
        {
            speedOfFollowCharacter = 50.0f;
            intervalTimeSpawnLegFish = 8.0f;
        }
        else if (shared.rotationStageCount == 2)
        {
            speedOfFollowCharacter = 70.0f;
            intervalTimeSpawnLegFish = 6.0f;
        }
        else if (shared.rotationStageCount == 3)
        {
            speedOfFollowCharacter = 90.0f;
            intervalTimeSpawnLegFish = 4.0f;
        }
        else if (shared.rotationStageCount == 4)
        {
            speedOfFollowCharacter = 120.0f;
            intervalTimeSpawnLegFish = 2.5f;
        }
        else
        {
            speedOfFollowCharacter = 150.0f;
            intervalTimeSpawnLegFish = 1.8f;
        }




        //< set start pos x 
        int pNumber = Random.Range(0, 2);
        if (pNumber == 0)
        {
            transform.position = new Vector3(-70, heightOfAir, -8);
        }
        else
        {
            transform.position = new Vector3(1030, heightOfAir, -8);
        }

        //< loop move height ,tween
        Tweener tw = HOTween.To(OWN_transform, 0.5f, "position",
                                                    new PlugVector3Y(30, EaseType.Linear, true));

        // The tween moves y by 30 relative to its start over 0.5 s, and Yoyo plays it back, so the
        // monster bobs between heightOfAir and heightOfAir + 30. The loop count gives about 58
        // days of bobbing.
        tw.loopType = LoopType.Yoyo;
        tw.loops = 9999999;

        tw.Play();



        //< 다리 생성 시스템 초기화
        InvokeRepeating("SchedulerSpawnLegFish", intervalTimeSpawnLegFish, intervalTimeSpawnLegFish);



        // set init
        InfoTable.SettingMonsterProperties(this, this.kindOf);

        // Update skips movement until the state is Fly, so the drift starts only here, after the
        // properties are set.
        stateOfMonster = StateOfMonster.Fly;
    }




    void Update()
    {

        if (stateOfMonster != StateOfMonster.Fly)
        {
            return;
        }

        //< find character 
        if (characterTransform == null)
        {
            // Re-finds the character when the cached transform reads as null, which is how Unity
            // reports a destroyed object.
            GameObject characterObj = GameObject.FindWithTag("CHARACTER");
            characterTransform = characterObj.transform;
        }

        float characterPosX = characterTransform.position.x;



        bool goRight = false;

        if (OWN_transform.position.x < characterPosX)
        {
            goRight = true;
        }
        else
        {
            goRight = false;
        }


        // Each frame steps the full speed times frame time, whatever the distance. Near the
        // character it steps past and turns back on the next frame.
        float dtVelocity = Time.deltaTime * speedOfFollowCharacter;

        if (goRight)
        {
            OWN_transform.Translate(dtVelocity, 0, 0);
        }
        else
        {
            OWN_transform.Translate(-dtVelocity, 0, 0);
        }
    }


    /// <summary>
    /// 물고기 다리 생성
    /// </summary>
    void SchedulerSpawnLegFish()
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }


        // The LegFish appears 80 units below and 0.1 further along z, and is put straight into
        // Falling.
        GameObject prefab = Instantiate(Resources.Load("Prefabs/Monsters/LegFish"), new Vector3(OWN_transform.position.x, OWN_transform.position.y - 80.0f, OWN_transform.position.z + 0.1f), Quaternion.identity) as GameObject;
        prefab.SendMessage("ChangeState" ,StateOfMonster.Falling);

        //<  다리가 떨어지는 0.5초간은 이동을 막는다.
        stateOfMonster = StateOfMonster.None;
        // With a 2.5 s interval, the monster drifts for 2 s and then stands still for 0.5 s at
        // each spawn.
        Invoke("CallbackAfterFinishWaitTimeForSpawnMonster" , 0.5f);

    }


    void CallbackAfterFinishWaitTimeForSpawnMonster()
    {
        stateOfMonster = StateOfMonster.Fly;
    }


    void OnDestroy()
    {
        // The bobbing tween targets the transform, which Monster's cleanup by gameObject misses.
        HOTween.Kill(OWN_transform);
    }


}
