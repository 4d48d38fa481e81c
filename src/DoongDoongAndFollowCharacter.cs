using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

//============================================================
//  둥둥 몬스터
//============================================================
public class DoongDoongAndFollowCharacter : Monster {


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
    public float heightOfAir = 480.0f;

    #endregion



    void Awake()
    {

        OWN_transform = this.transform;
               
        
        //< 캐릭터 transform 정보
        GameObject characterObj = GameObject.FindWithTag("CHARACTER");
        // The character must exist at Awake, since nothing in this class looks it up again.
        characterTransform = characterObj.transform;
    }


	void Start () {


        //< stage 에 따라 초기 속도 값 달라짐
        MyShared shared = MyShared.shared();
        if (shared.rotationStageCount == 1)
        {
            // Chase speeds for stages 1 to 4 are 50, 70, 90 and 120 units per second; any other
            // stage value gets 150.
            speedOfFollowCharacter = 50.0f;
        }
        else if (shared.rotationStageCount == 2)
        {
            speedOfFollowCharacter = 70.0f;
        }
        else if (shared.rotationStageCount == 3)
        {
            speedOfFollowCharacter = 90.0f;
        }
        else if (shared.rotationStageCount == 4)
        {
            speedOfFollowCharacter = 120.0f;
        }
        else
        {
            speedOfFollowCharacter = 150.0f;
        }




        //< set start pos x 
        int pNumber = Random.Range(0, 2);
        if (pNumber == 0)
        {
            // The spawn point is just off the left or right edge at the hover height.
            transform.position = new Vector3(-70, heightOfAir, -8);
        }
        else
        {
            transform.position = new Vector3(1030, heightOfAir, -8);
        }

        //< loop move height ,tween
        Tweener tw = HOTween.To(OWN_transform, 0.5f, "position",
                                                    new PlugVector3Y(30, EaseType.Linear, true));

        tw.loopType = LoopType.Yoyo;
        // The huge loop count keeps the 30-unit bob going for the monster's whole life.
        tw.loops = 9999999;

        tw.Play();


        // set init
        InfoTable.SettingMonsterProperties(this, this.kindOf);
	}
	




	void Update () {

        //< find character 
        float characterPosX = characterTransform.position.x;

        

        bool goRight = false;

        // The monster always moves toward the character; at equal x it steps left, so it jitters
        // around the target.
        if (OWN_transform.position.x < characterPosX)
        {
            goRight = true;
        }
        else
        {
            goRight = false;
        }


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



    void OnDestroy()
    {
        // Killing by gameObject stops tweens whose target is this object; the bobbing tween
        // targets the transform, so that is killed too.
        HOTween.Kill(this.gameObject);
        HOTween.Kill(OWN_transform);
    }
}
