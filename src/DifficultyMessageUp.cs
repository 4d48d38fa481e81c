using UnityEngine;
using Holoville.HOTween;

public class DifficultyMessageUp : MonoBehaviour {
	

	/// <summary>
	/// 페이드아웃에서 사라지도록 하기,,캐릭터 출발 타이밍에 맞추어서 페이드 아웃 되도록하는게 좋을 것 같음 필요값 :  2(초) 정도를 넘기지마세요
	/// </summary>
	public void CallbackFinish()
	{

		Destroy(this.gameObject);
	}


	void Start () {

		///< 초기상태 세팅
		tk2dSprite com = this.gameObject.GetComponent<tk2dSprite>();
		// The sprite starts fully transparent so the appear tween fades it in from nothing.
		com.color = new Color(1f, 1f, 1f, 0f);

		Sequence sq = new Sequence();
		Tweener t_appear = HOTween.To(com, 0.4f, "color", new Color(1f, 1f, 1f, 1f));
		Tweener t_fadeOut = HOTween.To(com, 0.4f, "color", new Color(1f, 1f, 1f, 0f));


		sq.Append(t_appear);
		// The visible time is 0.4 + 2 + 0.4 = 2.8 s, after which the callback destroys the object.
		sq.AppendInterval(2.0f);
		sq.Append(t_fadeOut);

		sq.AppendCallback(CallbackFinish);

		sq.Play();
	}
	


	
}
