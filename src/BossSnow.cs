/*
 * Runs a snow boss through a timer-driven state machine. Awake sets the kind and picks stage
 * timing, monster counts and defence counts. Start caches references, plays the baby snowman
 * intro, shows the body and enters Rest. The normal loop is Rest, then ice pin throws, then
 * JumpReady, then a HOTween jump whose callbacks move through Falling and end by summoning
 * monsters and returning to Rest. receiveAttack breaks into this loop with LiesDown, then an
 * invulnerable ice body, and then randomly picks the throw or the jump. Every ChangeState call
 * first cancels all Invoke timers, so only the timers of the newest state stay active.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class BossSnow : Boss {

    //Constant Variables Declare...
    private const int ID_JUMP_SEQUENCE_HOTWEEN = 101;

    //Child Component Declare...
    public Animation    OWN_animation;
    /// <summary>
    /// ChangeState shows this sprite and hides eyeSprite2 on every call. LiesDown is the only state
    /// that swaps them.
    /// </summary>
    public tk2dSprite   eyeSprite;
    public tk2dSprite   eyeSprite2;
    public GameObject   bodyObj;

    /// <summary>
    /// The three babies exist only for the intro and are destroyed in Start before the body
    /// appears.
    /// </summary>
    public tk2dAnimatedSprite cp_baby1;
    public tk2dAnimatedSprite cp_baby2;
    public tk2dAnimatedSprite cp_baby3;
    public GameObject   effectAppearBossObj;

    //Statement Object Declare...
    public enum StateOfBossSnow {
        Ready,              //[0]
        Rest,               //[1]
        AttackIcePinThrow,  //[2]
        JumpReady,          //[3]
        Jump,               //[4]
        Falling,            //[5]
        Landing,            //[6]
        LiesDown,           //[7]
        Mujuk_IceBody       //[8]
    }
    /// <summary>
    /// ChangeState sets this, and it stays on the enum default until Start reaches its first
    /// ChangeState call.
    /// </summary>
    public StateOfBossSnow stateOfBoss;

    //Inspector Resource Value
    public float intervalOfFireTime;//아이스 핀 fire의 간격 시간.
    public float intervalStandup;//눈사람 리폼 시간.
    public float intervalIceMujukTime;//누워서 얼음 상태의 몸체 유지시간.
    public float intervalRestTime;//휴식 시간.
    public float durationThrowAttackTime;//Ice Throw Attack을 유지하는 시간.
    /// <summary>
    /// CallMonsters spawns this many SnowMungchi when each jump lands.
    /// </summary>
    public int countOfCallMonsters;//몬스터 소환개수.

    //Original Position
    private Transform OWN_transform;

    //Original PositionObj
    private Vector3 originalPos;
    /// <summary>
    /// Rebuilt on every Jump. It is killed through ID_JUMP_SEQUENCE_HOTWEEN, not through this
    /// field.
    /// </summary>
    private Sequence jumpSequence;

    /// <summary>
    /// The jump-finish SendMessage uses this, so an object tagged GAMEMANAGER must exist when Start
    /// runs.
    /// </summary>
    private GameObject gameManagerObj;
    private GameManager cp_gameManager;

    void Awake()
    {
        //OWN Information Setting...
        kindOf = GlobalHeader.BossKindOf.Snow;
        // kindOf is set just above, so these lookups read the Snow entries.
        attackPower = InfoTable.GetBossAttackPower(kindOf);
        exp         = InfoTable.GetBossExp(kindOf);
        countOfRemainDefence = InfoTable.GetBossDefenceMaxCount(kindOf);

        MyShared shared = MyShared.shared();
        // Stage 1 keeps the InfoTable defence count, while stages 2, 3 and above replace it with
        // 10, 12 and 15. Any value other than 1, 2 or 3 takes the last branch.
        if(shared.rotationStageCount == 1)
        {
            intervalOfFireTime      = 1.9f;
            intervalStandup         = 2.5f;
            intervalIceMujukTime    = 3.0f;
            intervalRestTime        = 1.5f;
            durationThrowAttackTime = 8.0f;
            countOfCallMonsters     = 4;
        }
        else if(shared.rotationStageCount == 2)
        {
            intervalOfFireTime      = 1.3f;
            intervalStandup         = 2.0f;
            intervalIceMujukTime    = 3.5f;
            intervalRestTime        = 1.0f;
            durationThrowAttackTime = 9.0f;
            countOfCallMonsters     = 7;
            countOfRemainDefence = 10;
        }
        else if(shared.rotationStageCount == 3)
        {
            intervalOfFireTime      = 1.25f;
            intervalStandup         = 1.5f;
            intervalIceMujukTime    = 3.5f;
            intervalRestTime        = 0.8f;
            durationThrowAttackTime = 10.0f;
            countOfCallMonsters     = 8;
            countOfRemainDefence = 12;
        }
        else
        {
            intervalOfFireTime      = 1.2f;
            intervalStandup         = 1.3f;
            intervalIceMujukTime    = 3.5f;
            intervalRestTime        = 0.6f;
            durationThrowAttackTime = 12.0f;
            countOfCallMonsters     = 9;
            countOfRemainDefence = 15;
        }
    }

    // Use this for initialization
    IEnumerator Start()
    {
        //Caching Reference...
        bodyObj.SetActive(false);
        // These references are set in Start, not Awake, so ChangeState cannot run before Start has
        // reached this point. Jump and the Mujuk and LiesDown branches use OWN_transform,
        // originalPos and cp_gameManager.
        gameManagerObj = GameObject.FindWithTag("GAMEMANAGER");
        cp_gameManager = GameManager.GetGameManager_cp();
        OWN_transform = this.transform;
        // Captured once, this is the anchor that LiesDown offsets from and Mujuk_IceBody restores
        // to.
        originalPos = OWN_transform.position;

        //아기 눈사람 등장 애니메이션.
        Hashtable hashAppearBaby = new Hashtable();
        hashAppearBaby.Add("x", 370);
        hashAppearBaby.Add("time", 5);
        hashAppearBaby.Add("easetype", iTween.EaseType.linear);
        // All three babies share one hashtable: move 370 on x over 5 s, linear. The 6 s wait after
        // this leaves 1 s of margin.
        iTween.MoveBy(cp_baby1.gameObject, hashAppearBaby);
        iTween.MoveBy(cp_baby2.gameObject, hashAppearBaby);
        iTween.MoveBy(cp_baby3.gameObject, hashAppearBaby);
        yield return new WaitForSeconds(6.0f);

        //아기 눈사람과 우는 애니메이션.
        //Animation Child
        cp_baby1.Play("mungchi");
        cp_baby2.Play("mungchi");
        cp_baby3.Play("mungchi");

        //Wait...
        yield return new WaitForSeconds(1.0f);

        Hashtable hashFlyBaby = new Hashtable();
        // The three babies all get the same local target, cp_baby2's local position raised by 150.
        hashFlyBaby.Add("position", new Vector3(cp_baby2.transform.localPosition.x,cp_baby2.transform.localPosition.y + 150.0f,cp_baby2.transform.localPosition.z));
        hashFlyBaby.Add("islocal",true);
        hashFlyBaby.Add("time", 2.0f);
        iTween.MoveTo(cp_baby1.gameObject , hashFlyBaby);
        iTween.MoveTo(cp_baby2.gameObject , hashFlyBaby);
        iTween.MoveTo(cp_baby3.gameObject , hashFlyBaby);
        //Wait...
        yield return new WaitForSeconds(2.5f);
        // This runs 2.5 s after the 2 s fly tween starts, so each move has ended before its object
        // is destroyed.
        Destroy(cp_baby1.gameObject);
        Destroy(cp_baby2.gameObject);
        Destroy(cp_baby3.gameObject);

        //Active가 Setting되어 있는 Boss지연시간동안 Effect파티클이 재생되며 Appear Animation Start
        effectAppearBossObj.SetActive(true);

        //폭탄 소리(?).
        cp_gameManager.cp_soundManagerEffect.Bomb();

        //눈사람 보스 몸 등장.
        bodyObj.SetActive(true);

        //State변경.
        ChangeState(StateOfBossSnow.Rest);
    }

    private void Update() {

    }

    //state Changes Method
    public void ChangeState(StateOfBossSnow _state)
    {
        //Inspector눈 setting
        eyeSprite.gameObject.SetActive(true);
        // Each state starts from white, normal eyes. AttackIcePinThrow then tints them red and
        // LiesDown swaps them.
        eyeSprite2.gameObject.SetActive(false);
        eyeSprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        //전 실행단계에 호출중이던 걸 중지.
        CancelInvoke();
        //State업데이트.
        stateOfBoss = _state;

        //Init...
        if(_state == StateOfBossSnow.Rest)
        {
            //Start Animation Start
            OWN_animation.CrossFade("anim_boss_snowboss_rest");
            //Call Back Method
            Invoke("CallbackAfterFinishRestTime", intervalRestTime);
        }
        else if(_state == StateOfBossSnow.AttackIcePinThrow)
        {
            // Red eyes last only while the throw state lasts, because the next ChangeState resets
            // the colour to white.
            eyeSprite.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);

            //Start Animation Start
            OWN_animation.CrossFade("anim_boss_snowboss_throw_snowball");
            //InvokeRepeating.
            InvokeRepeating("SchedulerThrowIcePinAttack", 0.01f, intervalOfFireTime);
            //Call Back Method
            Invoke("CallbackAfterThrowAttack", durationThrowAttackTime);
        }
        else if(_state == StateOfBossSnow.Jump)
        {
            //Animation.
            OWN_animation.CrossFade("anim_boss_snowboss_jump");

            //Tweening...
            jumpSequence = new Sequence();
            // The relative y plugins move up 600 over 0.5 s and then down 600, so a full jump ends
            // where it started.
            Tweener tweenerUp   = HOTween.To(OWN_transform, 0.5f, "position", new Holoville.HOTween.Plugins.PlugVector3Y(600.0f, EaseType.EaseOutQuad, true));
            Tweener tweenerDown = HOTween.To(OWN_transform, 0.5f, "position", new Holoville.HOTween.Plugins.PlugVector3Y(-600.0f, EaseType.EaseInQuad, true));
            jumpSequence.Append(tweenerUp);
            // This reaches the top and switches to Falling. CancelInvoke does not stop HOTween, so
            // the sequence keeps running into the descent.
            jumpSequence.AppendCallback(CallbackAfterTopJump);
            jumpSequence.Append(tweenerDown);
            jumpSequence.AppendCallback(CallbackAfterFinishJump);
            // The id lets the LiesDown branch kill this sequence without holding a reference to
            // it.
            jumpSequence.intId = ID_JUMP_SEQUENCE_HOTWEEN;

            // Falling sets no timer of its own, so the boss leaves Falling only when this sequence
            // reaches CallbackAfterFinishJump.
            jumpSequence.Play();
        }
        else if(_state == StateOfBossSnow.Falling)
        {
            //Animation
            OWN_animation.CrossFade("anim_boss_snowboss_landing");
        }
        else if(_state == StateOfBossSnow.JumpReady)
        {
            //Animation
            OWN_animation.CrossFade("anim_boss_snowboss_readyjump");
            //Call Method...
            Invoke("CallbackAfterFinishReadyJump", 1.0f);
        }
        else if(_state == StateOfBossSnow.LiesDown)
        {
            //Stop Tweening
            HOTween.Kill(ID_JUMP_SEQUENCE_HOTWEEN); 
            
            //Start Animation Start
            OWN_animation.Stop();

            //Eye Hide
            eyeSprite.gameObject.SetActive(false);
            // The swap of the eye sprites and the turn below both take place while collisions are
            // off, from receiveAttack.
            eyeSprite2.gameObject.SetActive(true);

            //눔어서 울먹인다.
            OWN_transform.rotation = Quaternion.Euler(0.0f, 0.0f, 90.0f); 
            // Sets an absolute position from originalPos, which drops any height left over from a
            // jump that was killed.
            OWN_transform.position = new Vector3(originalPos.x + 100.0f, originalPos.y + 130.0f, originalPos.z);

            //Call Back Method
            Invoke("CallbackAfterFinishLiesDownTime", intervalStandup);
        }
        else if(_state == StateOfBossSnow.Mujuk_IceBody)
        {
            //Sound...

            cp_gameManager.cp_soundManagerEffect.SnowBossIceMujuk();
            //원래자세로 회복 후 애니메이션 중지.
            OWN_transform.rotation  = Quaternion.Euler(0.0f, 0.0f, 0.0f);
            OWN_transform.position  = originalPos;
            // The ice spike object is placed 2 units toward the camera from the body. Its Destroy
            // delay is the same as the callback delay, so the spike and the invulnerable state end
            // together.
            OWN_animation.Stop();

            //Ice Spike Object Create
            GameObject obj = (GameObject)Instantiate(Resources.Load("Prefabs/Obstacles/IceSpikeObstacle"), new Vector3(originalPos.x,
                                                                                                                      originalPos.y, 
                                                                                                                      originalPos.z - 2.0f), 
                                                     Quaternion.identity);
            //Destroy Setting.
            Destroy(obj, intervalIceMujukTime);
            //Call Callback Method
            Invoke("CallbackAfterFinishIceMujukTime", intervalIceMujukTime);
        }
    }

    //upgrade Method
    public void Rest()
    {

    }
    public void Jump()
    {
    }

    //Generate Monsters Method
    public void CallMonsters()
    {
        //아이스 몽차 소환.
        for(int i=0; i<countOfCallMonsters; i++)
        {
            //Object Instantiate...
            Instantiate(Resources.Load("Prefabs/Monsters/SnowMungchi"), 
                        new Vector3(Random.Range(100, 930), 270.0f, -8.0f), 
                        Quaternion.identity);
        }
    }

    /// <summary>
    /// Collisions stay off through LiesDown and Mujuk_IceBody. At stage 1 that lasts 2.5 + 3.0 =
    /// 5.5 s, until CallbackAfterFinishIceMujukTime turns them back on.
    /// </summary>
    public override void receiveAttack()
    {
        Debug.Log("Receive Attack!");
        isCollisionAvailable = false;
        ChangeState(StateOfBossSnow.LiesDown);
    }

    //아이스 핀 쏘기.
    void SchedulerThrowIcePinAttack()
    {
        //Sound...
        cp_gameManager.cp_soundManagerEffect.SnowBossFireIce();

        //Bullet Create...
        GameObject obj  = (GameObject)Instantiate(Resources.Load("Prefabs/Bullets/Bullet_IcePin"), 
                                                  new Vector3(OWN_transform.position.x - 10.0f, 
                                                              OWN_transform.position.y + 90.0f,
                                                              OWN_transform.position.z - 1.0f), 
                                                  Quaternion.Euler(0, 0, 0));
        // The pin starts 10 left and 90 above the boss, 1 unit closer to the camera.
        Bullet bullet   = obj.GetComponent<Bullet>();
        // Aims 1000 units to the right at the same height. Stage 1 example: pins fire at 0.01,
        // 1.91, 3.81, 5.71 and 7.61 s, and then the 8 s callback cancels the repeat, giving five
        // pins.
        bullet.FireBullet(new Vector3(obj.transform.position.x + 1000.0f, obj.transform.position.y, obj.transform.position.z), 2.0f, true);
    }

    //CallbackMethod
    void CallbackAfterFinishReadyJump()
    {
        ChangeState(StateOfBossSnow.Jump);
    }
    void CallbackAfterTopJump()
    {
        ChangeState(StateOfBossSnow.Falling);
    }
    void CallbackAfterFinishJump()
    {
        // Tells the game manager the jump landed, before monsters spawn and before the Rest timer
        // starts.
        gameManagerObj.SendMessage("OnSnowBossJumpAttackFinish");
        CallMonsters();
        ChangeState(StateOfBossSnow.Rest);

        // This plays after ChangeState, so Rest has already begun when the drop sound starts.
        cp_gameManager.cp_soundManagerEffect.SnowBossDrop();
    }
    void CallbackAfterFinishLiesDownTime()
    {
        ChangeState(StateOfBossSnow.Mujuk_IceBody);
    }
    void CallbackAfterFinishIceMujukTime()
    {
        // Integer Random.Range(0, 2) returns 0 or 1, an even split between the two attacks.
        int r = Random.Range(0, 2);
        if(r == 0)
        {
            ChangeState(StateOfBossSnow.AttackIcePinThrow);
        }
        else
        {
            ChangeState(StateOfBossSnow.JumpReady);
        }
        // Set after ChangeState, so the next attack state starts with collisions turned back on.
        isCollisionAvailable = true;
    }
    void CallbackAfterFinishRestTime()
    {
        // Rest always leads to the ice pin throw.
        ChangeState(StateOfBossSnow.AttackIcePinThrow);
    }
    void CallbackAfterThrowAttack()
    {
        // The throw always leads into the jump wind-up, which then starts the jump after 1 s.
        ChangeState(StateOfBossSnow.JumpReady);
    }
}
