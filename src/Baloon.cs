/*
 * Spawns a monster at a random x below the screen and raises it in a straight line to y 640 over a
 * time set by the stage. When the rise ends, the iTween completion callback fires three star
 * bullets (down-left, straight down and down-right), plays a pop sound and destroys the monster.
 * The callback uses the transform and game manager that Awake caches, so Awake must run before the
 * rise ends.
 */
using UnityEngine;


//============================================================
//  3방향 빵빠레 몬스터 
//============================================================
public class Baloon : Monster
{

    #region PRIVATE_VARIABLES

    private Transform OWN_transform;                            ///< 자신에 해당하는 transform 깎아서 쓰기 효율증가 기대
    private GameManager cp_gameManager;

    #endregion



    #region PUBLIC_VARIABLES

    /// <summary>
    /// 끝까지 올라가는 데 걸리는 시간
    /// </summary>
    public float upTime;

    #endregion




    void Awake()
    {
        OWN_transform = this.transform;
        cp_gameManager = GameManager.GetGameManager_cp();
    }


    void Start()
    {

        // Stage 1 gives 11 s, 2 gives 9 s, 3 gives 7 s and 4 gives 6 s. Any other count, including
        // 0 or 5 and above, gives 5 s. For example, at stage 2 the 690-unit rise from y -50 to 640
        // takes 9 s, about 77 units per second.
        upTime = 15.0f;

        MyShared shared = MyShared.shared();

        if (shared.rotationStageCount == 1)
        {
            upTime = 11.0f;
        }
        else if (shared.rotationStageCount == 2)
        {
            upTime = 9.0f;
        }
        else if (shared.rotationStageCount == 3)
        {
            upTime = 7.0f;
        }
        else if (shared.rotationStageCount == 4)
        {
            upTime = 6.0f;
        }
        else
        {
            upTime = 5.0f;
        }

        InfoTable.SettingMonsterProperties(this, this.kindOf);

        // 50~910 사이로 랜덤 생성

        this.transform.position = new Vector3(Random.Range(50, 910), -50.0f, -8.0f);
        // upTime 동안 640 까지 끌어올린 뒤 스타를 3방향으로 사출
        iTween.MoveTo(gameObject, iTween.Hash("y", 640, "time", upTime, "easetype", iTween.EaseType.linear, "oncomplete", "CallbackFinish"));

    }



    void CallbackFinish()
    {
        // Unity reports a destroyed object as equal to null, so the check inside returns when the
        // balloon is gone before its tween finishes.
        try
        {
            // 도착지에 도달해서 CallBack 함수가 호출될 때 이미 빵빠레가 사라진 상태 였다면 거기서 멈춤.
            // 종종 로컬에서 발생.. 
            if (this == null) return;

            // All three stars start at the balloon's position and aim at y -100, 400 units apart
            // in x. A balloon at x 300 aims at -100, 300 and 700.
            GameObject bulletPrefab_left = Instantiate(Resources.Load("Prefabs/Bullets/Bullet_Star"), OWN_transform.position, Quaternion.identity) as GameObject;
            bulletPrefab_left.SendMessage("FireWithTarget",new Vector3(OWN_transform.position.x - 400.0f, -100.0f, -8.0f) );

            GameObject bulletPrefab_mid = Instantiate(Resources.Load("Prefabs/Bullets/Bullet_Star"), OWN_transform.position, Quaternion.identity) as GameObject;
            bulletPrefab_mid.SendMessage("FireWithTarget", new Vector3(OWN_transform.position.x, -100.0f, -8.0f));

            GameObject bulletPrefab_right = Instantiate(Resources.Load("Prefabs/Bullets/Bullet_Star"), OWN_transform.position, Quaternion.identity) as GameObject;
            bulletPrefab_right.SendMessage("FireWithTarget", new Vector3(OWN_transform.position.x + 400.0f, -100.0f, -8.0f));


            cp_gameManager.cp_soundManagerEffect.BaloonPop();

            Destroy(OWN_transform.gameObject);
        }
        catch (System.Exception e)
        {
            Debug.Log(e);
        }
    }




}
