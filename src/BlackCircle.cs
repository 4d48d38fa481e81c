/*
 * Runs a monster along one of three iTween paths picked at random, looping forever, with one lap
 * taking a time set by the stage. Each frame it turns to face the way it moved since the previous
 * frame. Start places it and seeds prevPos, which Update then compares against the new position
 * and overwrites.
 */
using UnityEngine;


//============================================================
//  까만 원 몽스토 
//============================================================
public class BlackCircle : Monster
{



    #region PRIVATE_VARIABLES

    Vector3 prevPos = Vector3.zero;                     ///< 이전 포지션
    Transform OWN_transform;

    #endregion


    #region PUBLIC_VARIABLES

    /// <summary>
    /// 한바퀴 도는 데 걸리는 시간
    /// </summary>
    public float moveTime;

    #endregion



    void Awake()
    {
        //< 몬스터 정보 셋팅
        InfoTable.SettingMonsterProperties(this, this.kindOf);

        OWN_transform = this.transform;

        Debug.Log("ASDASDADASDASDASD :" + Vector3.Angle(new Vector3(10, 10, 0), new Vector3(10, -10, 0)));
    }


    void Start () {


        MyShared shared = MyShared.shared();

        // Stage 1 gives 20 s per lap, 2 gives 17 s, 3 gives 15 s and 4 gives 14 s. Every other
        // count, including 0, gives 13 s.
        if (shared.rotationStageCount == 1)
        {
            moveTime = 20.0f;
        }
        else if (shared.rotationStageCount == 2)
        {
            moveTime = 17.0f;
        }
        else if (shared.rotationStageCount == 3)
        {
            moveTime = 15.0f;
        }
        else if (shared.rotationStageCount == 4)
        {
            moveTime = 14.0f;
        }
        else
        {
            moveTime = 13.0f;
        }


        //< 랜덤값으로, 초기 위치 및 path 를 설정한다.
        int r = Random.Range(0, 3);
        // Random.Range with int bounds returns 0, 1 or 2, so each start point and named path is
        // equally likely. With movetopath false the object follows the path from where it was
        // placed instead of first moving to the path's start.
        if (r == 0)
        {
            transform.position = new Vector3(-80f, 608, -8);
            iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("path1"), "movetopath", false, "islocal", true, "time", moveTime, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));

        }
        else if (r == 1)
        {
            transform.position = new Vector3(470, 710f, -8);
            iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("path2"), "movetopath", false, "islocal", true, "time", moveTime, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));

        }
        else
        {
            transform.position = new Vector3(1015f, 580, -8);
            iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("path3"), "movetopath", false, "islocal", true, "time", moveTime, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));

        }

        prevPos = OWN_transform.position;
    }





    void Update()
    {

        try
        {
            //< 사선운동에 맞게 포물선 형태로 회전하여준다.
            Vector3 dirVector = OWN_transform.position - prevPos;
            dirVector = Vector3.Normalize(dirVector);
            // Vector3.Angle is unsigned, from 0 to 180 degrees, so the sign of the z rotation
            // comes from the heading's y. Moving down-right along (1,-1) gives 45, which becomes
            // -45 and tilts the sprite clockwise.
            float angle = Vector3.Angle(Vector3.right, dirVector);


            if (dirVector.y >= 0.0f)
            {
                OWN_transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, angle));
            }
            else
            {
                OWN_transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, -angle));

            }


            //< 이전의 포지션을 업데이트 해준다.
            prevPos = OWN_transform.position;
        }
        catch (System.Exception res)
        {
            Debug.Log(res);
        }
    }




}
