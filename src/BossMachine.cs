/*
 * Runs a machine boss: a scripted intro with a baby sprite, then an endless cycle of cannon phases
 * and hidden phases. ChangeState is the single dispatcher; it stops iTween motion and every
 * pending Invoke before starting the new phase's timers, so callbacks from an old phase never fire
 * into a new one. A cannon phase fires bullets at three ground points in turn, then hands over to
 * a hide phase when its timer ends. The leg hide phase rains big legs until its own timer ends;
 * the Topni hide phase waits for the spawned Topni to call Delegate_FinishTopni.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class BossMachine : Boss {
    /// <summary>
    /// Appearing is set only in Awake; the other four make up the combat cycle, and the Leg or
    /// Topni suffix picks which leg object is shown and which hide phase follows.
    /// </summary>
    public enum StateOfMachineBoss {
        Appearing,
        HideAttackLeg,
        HideAttackTopni,
        AttackCannon_ReadyTopni,
        AttackCannon_ReadyLeg
    }
    public enum SideOfMachineOBoss {
        Left,
        Right
    }

    public tk2dAnimatedSprite cp_appearBaby;
    GameManager cp_gameManager;
    public GameObject effectAppearBossObj;
    public GameObject machineObj;
    /// <summary>
    /// Cannon states tween back to this point, which undoes the -400 x slide of the hide states.
    /// </summary>
    Vector3 originalLocalPosOfMachine;

    public GameObject smallLeg;
    public GameObject topniLeg;

    public StateOfMachineBoss stateOf;

    public GameObject pilotObj;
    public GameObject capObj;

    /// <summary>
    /// Cycles 0, 1, 2 and wraps, choosing target x 320, 480 or 640 in SchedulerFireBullet.
    /// </summary>
    int         posOfFireTargetGround;
    SideOfMachineOBoss sideOfBoss;

    Transform OWN_transform;

    // attack 관련 속성.
    public float intervalOfBulletFire;
    public float timeDurationOfFireBullet;

    public float intervalOfBigLegAttack;
    public float timeDurationBigLegAttak;

    void Awake() {
        attackPower = InfoTable.GetBossAttackPower(kindOf);
        exp         = InfoTable.GetBossExp(kindOf);

        countOfRemainDefence = InfoTable.GetBossDefenceMaxCount(kindOf);

        cp_gameManager  = GameManager.GetGameManager_cp();

        MyShared myShared = MyShared.shared();
        // Every branch overwrites the InfoTable defence count. For example, stage 2 fires at 0.7 s
        // and then every 1.2 s over a 10 s window, giving 8 shots.
        if(myShared.rotationStageCount == 1) {
            intervalOfBulletFire            = 1.5f;
            timeDurationOfFireBullet        = 10;
            intervalOfBigLegAttack          = 1;
            timeDurationBigLegAttak         = 10;

            countOfRemainDefence = 5;
        }else if(myShared.rotationStageCount == 2) {
            intervalOfBulletFire            = 1.2f;
            timeDurationOfFireBullet        = 10;
            intervalOfBigLegAttack          = 0.6f;
            timeDurationBigLegAttak         = 12;

            countOfRemainDefence = 10;
        }else if(myShared.rotationStageCount == 3) {
            intervalOfBulletFire            = 1;
            timeDurationOfFireBullet        = 9;
            intervalOfBigLegAttack          = 0.4f;
            timeDurationBigLegAttak         = 15;

            countOfRemainDefence = 14;
        }else {
            intervalOfBulletFire            = 0.7f;
            timeDurationOfFireBullet        = 7;
            intervalOfBigLegAttack          = 0.35f;
            timeDurationBigLegAttak         = 17;

            countOfRemainDefence = 16;
        }

        stateOf = StateOfMachineBoss.Appearing;

        // The pilot stays unhittable until only one defence remains; see ChangeState.
        pilotObj.collider.enabled = false;

        sideOfBoss = SideOfMachineOBoss.Left;


        OWN_transform = transform;
    }

    // Use this for initialization
    IEnumerator Start () {
        float       timeOfAppearBaby = 3.0f;
        iTween.MoveTo(cp_appearBaby.gameObject, iTween.Hash(
            "x",        0,
            "time",     timeOfAppearBaby,
            "islocal",  true,
            "easetype", iTween.EaseType.linear)
        );

        yield return new WaitForSeconds(timeOfAppearBaby);

        cp_appearBaby.Play("rest");

        yield return new WaitForSeconds(2.0f);

        cp_appearBaby.Play("crawl");
        iTween.ScaleTo(cp_appearBaby.gameObject, iTween.Hash(
            "y",    1.5f,
            "time", 0.3f)
        );

        yield return new WaitForSeconds(0.3f);

        iTween.PunchScale(cp_appearBaby.gameObject, iTween.Hash(
            "y",        1.6f,
            "time",     0.1f,
            "looptype", iTween.LoopType.loop)
        );

        yield return new WaitForSeconds(3.0f);

        // Scale is reset before the looping punch is stopped, so the sprite is not left stretched.
        cp_appearBaby.transform.localScale = new Vector3(1, 1, 1);
        iTween.Stop(cp_appearBaby.gameObject);
        cp_appearBaby.Play("smile");


        yield return new WaitForSeconds(2.0f);

        Destroy(cp_appearBaby.gameObject);

        effectAppearBossObj.SetActive(true);
        cp_gameManager.cp_soundManagerEffect.Bomb();

        machineObj.SetActive(true);

        // This bobbing is a HOTween tween, so the iTween.Stop calls in ChangeState leave it
        // running.
        Tweener tw1 = HOTween.To(machineObj.transform, 0.5f, "position", new PlugVector3Y(30, EaseType.Linear, true));
        tw1.loopType = LoopType.Yoyo;
        tw1.loops = 9999999;
        tw1.Play();


        // The rest position is read after the machine is activated and is used as the return point
        // for every cannon phase.
        originalLocalPosOfMachine           = machineObj.transform.localPosition;

        ChangeState(StateOfMachineBoss.AttackCannon_ReadyLeg);
    }

    public void ChangeState(StateOfMachineBoss _stateOf) {

        // Both pilot and timers are shut off first, so a hide state starts with the pilot
        // unhittable and no pending callbacks.
        pilotObj.collider.enabled       = false;

        iTween.Stop(machineObj);
        CancelInvoke();
        stateOf = _stateOf;

        if(stateOf == StateOfMachineBoss.AttackCannon_ReadyLeg) {
            // This turns back on the colliders that receiveAttack disabled, skipping the pilot,
            // whose collider is handled just below.
            Collider[] children = gameObject.GetComponentsInChildren<Collider>(); 
            foreach(Collider child in children) {
                if(child.gameObject == pilotObj) continue;

                child.enabled = true;
            }

            if(countOfRemainDefence == 1) {
                pilotObj.collider.enabled = true;
            }

            smallLeg.SetActive(true);
            topniLeg.SetActive(false);

            float   timeOfInterval = 0.5f;
            iTween.MoveTo(machineObj, iTween.Hash(
                "position",     originalLocalPosOfMachine,
                "time",         timeOfInterval,
                "islocal",      true)
            );

            // The first shot comes 0.7 s in, after the 0.5 s move back has finished.
            InvokeRepeating("SchedulerFireBullet", timeOfInterval + 0.2f, intervalOfBulletFire);
            Invoke("CallbackFInishCannonFire", timeDurationOfFireBullet);
        }else if(stateOf == StateOfMachineBoss.AttackCannon_ReadyTopni) {
            Collider[] children = gameObject.GetComponentsInChildren<Collider>(); 
            foreach(Collider child in children) {
                if(child.gameObject == pilotObj) continue;
                    
                child.enabled = true;
            }

            if(countOfRemainDefence == 1) {
                pilotObj.collider.enabled = true;
            }

            smallLeg.SetActive(false);
            topniLeg.SetActive(true);

            float   timeOfInterval = 0.5f;
            iTween.MoveTo(machineObj, iTween.Hash(
                "position",     originalLocalPosOfMachine,
                "time",         timeOfInterval,
                "islocal",      true)
            );

            InvokeRepeating("SchedulerFireBullet", timeOfInterval + 0.2f, intervalOfBulletFire);
            Invoke("CallbackFInishCannonFire", timeDurationOfFireBullet);
        }else if(stateOf == StateOfMachineBoss.HideAttackLeg) {
            // Slides the machine 400 units left to hide it; the cannon states move it back.
            iTween.MoveBy(machineObj, new Vector3(-400, 0, 0), 0.5f);
            Invoke("CallbackFinishHideAttack", timeDurationBigLegAttak);

            // The first leg falls after 1 s. In stage 1 that gives about 10 legs before
            // CallbackFinishHideAttack ends the phase at 10 s.
            InvokeRepeating("SchedulerBigLegAttack", 1, intervalOfBigLegAttack);
        }else if(stateOf == StateOfMachineBoss.HideAttackTopni) {
            iTween.MoveBy(machineObj, new Vector3(-400, 0, 0), 0.5f);

            // This state has no timer. It ends only when the Topni reaches its owner through
            // delegateObj and calls Delegate_FinishTopni, or when receiveAttack changes state.
            GameObject  obj     = Instantiate(Resources.Load("Prefabs/Obstacles/Topni")) as GameObject;
            Topni       topni   = obj.GetComponent<Topni>();
            topni.delegateObj   = OWN_transform.gameObject;
        }
    }


    void SchedulerFireBullet() {
        Debug.Log("Fire Bullet");
        cp_gameManager.cp_soundManagerEffect.MachineBossFire();

        GameObject  obj = Instantiate(Resources.Load("Prefabs/Bullets/Bullet_RedBall")) as GameObject;
        obj.transform.position = new Vector3(machineObj.transform.position.x + 85, machineObj.transform.position.y, -8);

        Vector3 target;

        // Any value other than 0 or 1 falls through to the right-most target.
        if(posOfFireTargetGround == 0) {
            target = new Vector3(240+80, 270, -8);
        }else if(posOfFireTargetGround == 1) {
            target = new Vector3(480, 270, -8);
        }else {
            target = new Vector3(640, 270, -8);
        }

        obj.SendMessage("FireBulletWithWorldTargetPos", target);

        posOfFireTargetGround++;
        if(posOfFireTargetGround == 3) {
            posOfFireTargetGround = 0;
        }
    }

    void SchedulerBigLegAttack() {
        GameObject  obj = Instantiate(Resources.Load("Prefabs/Obstacles/RobotBigLeg")) as GameObject;
        // Integer Random.Range excludes the maximum, so x runs from 30 to 929.
        obj.transform.position = new Vector3(Random.Range(30, 930), 270, -8);
    }


    /// <summary>
    /// The current cannon state decides the hide phase: Leg goes to HideAttackLeg, and anything
    /// else goes to HideAttackTopni.
    /// </summary>
    void CallbackFInishCannonFire() {
        CancelInvoke("SchedulerFireBullet");

        if(stateOf == StateOfMachineBoss.AttackCannon_ReadyLeg) {
            ChangeState(StateOfMachineBoss.HideAttackLeg);
        }else {
            ChangeState(StateOfMachineBoss.HideAttackTopni);
        }
    }

    void CallbackFinishHideAttack() {
        // Integer Range(0, 2) yields 0 or 1, so each cannon variant has an equal chance.
        int     random = Random.Range(0, 2);

        if(random == 0) {
            ChangeState(StateOfMachineBoss.AttackCannon_ReadyLeg);
        }else {
            ChangeState(StateOfMachineBoss.AttackCannon_ReadyTopni);
        }
    }
    public void Delegate_FinishTopni() {
        CallbackFinishHideAttack();
    }


    /// <summary>
    /// A hit always forces a hide phase. Any state other than AttackCannon_ReadyLeg leads to
    /// HideAttackTopni, which spawns a new Topni.
    /// </summary>
    public override void receiveAttack() {
        // With one defence left the cap is removed, matching the pilot collider that ChangeState
        // enables at that count.
        if(countOfRemainDefence == 1) {
            capObj.SetActive(false);
        }

        if(stateOf == StateOfMachineBoss.AttackCannon_ReadyLeg) {
            ChangeState(StateOfMachineBoss.HideAttackLeg);
        }else {
            ChangeState(StateOfMachineBoss.HideAttackTopni);
        }

        // Colliders are disabled after ChangeState because the hide states do not touch them. The
        // boss then stays unhittable until the next cannon state enables them again.
        Collider[] children = gameObject.GetComponentsInChildren<Collider>(); 
        foreach(Collider child in children) {
            if(child.gameObject == pilotObj) continue;
                    
            child.enabled = false;
        }
    }
}
