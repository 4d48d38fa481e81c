/*
 * Runs a plant boss that appears with a staged intro and then alternates between resting and
 * firing volleys of seeds. Awake reads base stats and picks timing, seed counts and shield counts
 * from the shared rotation stage count. Start plays the camera shake, sounds and particles, shows
 * the body, raises the shields one at a time, and then enters Rest. ChangeState and the two
 * duration callbacks hand control back and forth through Unity Invoke timers, so Rest and FireSeed
 * repeat without end. Shield hits and revivals come back in through the two public shield methods,
 * which pass the stage revival time to the shield.
 */
using UnityEngine;
using System.Collections;

public class BossPlantz : Boss {

    /// <summary>
    /// Start reads indices 0 to countOfAppearPlantzShield - 1, so the array needs at least that
    /// many entries: 3, 4 or 6 for stages 1 to 3, and 8 for any other stage.
    /// </summary>
    public GameObject[] arrayOfPlantzShields;
    public GameObject   bodyObj;
    public GameObject   effectAppearBossObj;
    public tk2dSprite   eyeSprite;

    //object, and property.
    public enum StateOfBossPlantz {
        Rest,
        FireSeed
    }
    /// <summary>
    /// Only ChangeState writes this, so it always matches the animation and timers that ChangeState
    /// set up last.
    /// </summary>
    public StateOfBossPlantz stateOf;
    public int countOfAppearPlantzShield;//보낙 방패의 갯수
    public int countOfFireSeedPerOne;//분당 씨앗 발사 횟수.
    public float timeDurationOfRest;//휴식시간.
    public float timeDurationOfFireSeed;//씨앗을 떨어뜨리는 공격시간. 
    public float intervalTimeOfSeedFire;//씨앗이 떨어지는 간격 시간.
    public float intervalRevivalTimeOfPlantzShield;//보낙의 방패가 죽을시 부활하는 시간.
    public float speedOfSeedBullet;//씨앗의 속도.


    //My Compoenet cache reference variables...
    private Transform   OWN_transform;
    private Animation   OWN_animation;
    private GameManager cp_gameManager;

    void Awake()
    {
        //OWN 파충류의 정보 세팅...
        attackPower = InfoTable.GetBossAttackPower(kindOf);
        exp         = InfoTable.GetBossExp(kindOf);
        countOfRemainDefence = InfoTable.GetBossDefenceMaxCount(kindOf);
        MyShared shared = MyShared.shared();
        // Any rotationStageCount other than 1, 2 or 3, including 0 or a value above 3, takes the
        // last branch.
        if(shared.rotationStageCount == 1)
        {
            countOfAppearPlantzShield       = 3;
            countOfFireSeedPerOne           = 3;
            timeDurationOfRest              = 2.0f;
            timeDurationOfFireSeed          = 5.0f;
            intervalTimeOfSeedFire          = 3.0f;
            intervalRevivalTimeOfPlantzShield     = 16.0f;
            speedOfSeedBullet               = 450.0f;
        }
        else if(shared.rotationStageCount == 2)
        {
            countOfAppearPlantzShield       = 4;
            countOfFireSeedPerOne           = 4;
            timeDurationOfRest              = 1.5f;
            timeDurationOfFireSeed          = 6.0f;
            intervalTimeOfSeedFire          = 2.6f;
            intervalRevivalTimeOfPlantzShield     = 21.0f;
            speedOfSeedBullet               = 460.0f;

        }
        else if(shared.rotationStageCount == 3)
        {
            countOfAppearPlantzShield       = 6;
            countOfFireSeedPerOne           = 5;
            timeDurationOfRest              = 1.3f;
            timeDurationOfFireSeed          = 7.0f;
            intervalTimeOfSeedFire          = 2.4f;
            intervalRevivalTimeOfPlantzShield     = 26.0f;
            speedOfSeedBullet               = 460.0f;
        }
        else
        {
            countOfAppearPlantzShield       = 8;
            countOfFireSeedPerOne           = 6;
            timeDurationOfRest              = 1.0f;
            timeDurationOfFireSeed          = 8.0f;
            intervalTimeOfSeedFire          = 2.2f;
            intervalRevivalTimeOfPlantzShield     = 34.0f;
            speedOfSeedBullet               = 460.0f;
        }
        // Every stage ends with one remaining defence, whatever InfoTable returned above.
        countOfRemainDefence = 1;


        //Setting Reference...
        OWN_transform   = this.transform;
        OWN_animation   = this.animation;

        //비활성화.
        bodyObj.SetActive    (false);
        cp_gameManager  = GameManager.GetGameManager_cp();
    }

    /// <summary>
    /// Coroutine timeline at stage 1: shake and earthquake at 0 s, appear effect at 1.2 s, body at
    /// 1.5 s, shields at 1.5, 1.7 and 1.9 s, and the Rest cycle starts at 2.1 s.
    /// </summary>
    IEnumerator Start()
    {
        
        //Shake 효과 (Camera의 흔들림).
        GameObject mainCameraObj = GameObject.FindWithTag("MainCamera");
        // Shakes by up to 12 units on x and y for 1.5 seconds.
        iTween.ShakePosition(mainCameraObj, new Vector3(12.0f, 12.0f, 0.0f), 1.5f);

        //지진 소리.
        cp_gameManager.cp_soundManagerEffect.Earthquake();

        //Instantiate Particle Effect...(Position계산)
        Instantiate(Resources.Load("Prefabs/Effects/Effect_Plantz_Appear_Particle"), new Vector3(this.transform.position.x - 15.0f, this.transform.position.y, -15.0f), Quaternion.identity);
        // The three appear particles sit 15 units apart, centred on the boss, at z -15.
        Instantiate(Resources.Load("Prefabs/Effects/Effect_Plantz_Appear_Particle"), new Vector3(this.transform.position.x, this.transform.position.y, -15.0f), Quaternion.identity);
        Instantiate(Resources.Load("Prefabs/Effects/Effect_Plantz_Appear_Particle"), new Vector3(this.transform.position.x + 15.0f, this.transform.position.y, -15.0f), Quaternion.identity);

        //Wait...
        yield return new WaitForSeconds(1.2f);

        //Active가 Setting되어 있는 Boss지연시간동안 Effect파티클이 재생되며 Appear Animation Start
        effectAppearBossObj.SetActive(true);

        //폭탄 소리(?).
        cp_gameManager.cp_soundManagerEffect.Bomb();

        //Wait...
        yield return new WaitForSeconds(0.3f);

        //Active활성화.
        bodyObj.SetActive(true);

        //보낙 방패들의 Opening Animation.
        for(int i=0; i<countOfAppearPlantzShield; i++)
        {
            //Get Component...
            Shield_PlantzBoss cp_plantzShield = arrayOfPlantzShields[i].GetComponent<Shield_PlantzBoss>();
            // Shields past countOfAppearPlantzShield are not touched here.
            cp_plantzShield.AppearPlantzShield();
            yield return new WaitForSeconds(0.2f);
        }
        //State변경.
        InvokeRepeating("SchedulerCheckEyeColor", 0.01f, 0.01f);
        // Only Rest is entered directly; its callback moves on to FireSeed, which starts the
        // repeating cycle.
        ChangeState(StateOfBossPlantz.Rest);
    }

    //State Change Method.
    public void ChangeState(StateOfBossPlantz _state)
    {
        //Change State.
        this.stateOf = _state;
        //Cancel Invoking.
        CancelInvoke("SchedulerSeedFire");

        //차후 statement안에서 다시 Invoke Event를 등록.
        if(_state == StateOfBossPlantz.FireSeed)
        {
            //Animation
            OWN_animation.Play("anim_boss_plantzboss_shotseed");
            //Invoke Event
            InvokeRepeating("SchedulerSeedFire", 0.1f, intervalTimeOfSeedFire);//Fire Seed SchedulerMethod.
            // Only SchedulerSeedFire is cancelled at the top of this method, so the pending
            // duration callbacks stay scheduled. A call from outside the callback cycle would
            // therefore add a second pending transition. Stage 1 example: the first volley fires
            // at 0.1 s and the next at 3.1 s, and the 5 s duration ends the state before the one
            // due at 6.1 s, so there are two volleys.
            Invoke("CallbackFinishFireSeedDurationTime", timeDurationOfFireSeed);
        }
        else
        {
            //Animation
            OWN_animation.Play("anim_boss_plantzboss_rest");
            //Invoke Event
            Invoke("CallbackFinishRestDurationTime", timeDurationOfRest);
        }
    }

    //씨앗발사 
    private void SchedulerSeedFire()
    {
        // One volley makes countOfFireSeedPerOne seeds in total. The first one always fires, so
        // even a count of 0 or less still gives one seed.
        cp_gameManager.cp_soundManagerEffect.PlantzBossFire();

        //Object Instantiate...
        GameObject firstObj     = (GameObject)Instantiate(Resources.Load("Prefabs/Bullets/Bullet_Seed"), 
                                                          new Vector3(this.transform.position.x + 20.0f, this.transform.position.y + 130.0f, -8.0f), 
                                                          Quaternion.identity);
        Bullet_Seed firstComp    = firstObj.GetComponent<Bullet_Seed>();
        // The first seed lands close in, because integer Random.Range excludes its upper bound,
        // giving target x from 150 to 279.
        firstComp.ShootSeed(new Vector3(Random.Range(150, 280), 270.0f, -8.0f), speedOfSeedBullet);

        // The remaining count - 1 seeds use the wide range 150 to 929. At stage 1 that makes one
        // close seed and two wide ones. All seeds start 20 right and 130 above the boss at z -8.
        for(int i=0; i<countOfFireSeedPerOne - 1; i++)
        {
            //Object Instantiate...
            GameObject obj     = (GameObject)Instantiate(Resources.Load("Prefabs/Bullets/Bullet_Seed"), 
                                                         new Vector3(this.transform.position.x + 20.0f, this.transform.position.y + 130.0f, -8.0f), 
                                                         Quaternion.identity);
            Bullet_Seed Comp    = obj.GetComponent<Bullet_Seed>();
            Comp.ShootSeed(new Vector3(Random.Range(150, 930), 270.0f, -8.0f), speedOfSeedBullet);
        }
    }

    //Eye Color
    private void SchedulerCheckEyeColor()
    {
    } 

    //state change이후 보낙 방패 부활시 콜백 매서드.
    public void OnPlantzShieldWhenRevivalTime(GameObject _plantzShieldObj)
    {
        //Get Component...
        Shield_PlantzBoss cp_plantzShield = _plantzShieldObj.GetComponent<Shield_PlantzBoss>();
        // Revival uses the same call as the opening appearance in Start.
        cp_plantzShield.AppearPlantzShield();
    }

    //방패를 터치했을때 방패의 ScriptClass로 부터 매서드를 호출당함.
    public void OnPlantzShieldCollisionWeapon(GameObject _plantzShieldObj)
    {
        //Get Component...
        Shield_PlantzBoss cp_plantzShield = _plantzShieldObj.GetComponent<Shield_PlantzBoss>();
        // The shield gets the stage revival interval, for example 16 s at stage 1 or 34 s past
        // stage 3, and handles its own revival from there.
        cp_plantzShield.HitPlantzShieldWithRevivalTime(intervalRevivalTimeOfPlantzShield);
    }

    private void CallbackFinishRestDurationTime()
    {
        // Rest always leads to FireSeed.
        ChangeState(StateOfBossPlantz.FireSeed);
    }
    private void CallbackFinishFireSeedDurationTime()
    {
        // FireSeed always goes back to Rest, which closes the loop.
        ChangeState(StateOfBossPlantz.Rest);
    }

    public virtual void receiveAttack()
    {
    }

}
