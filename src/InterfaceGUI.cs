using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

//============================================================
//  게임에 관련된 각종 인터페이스 담당
//============================================================
public class InterfaceGUI : MonoBehaviour {

    /// <summary>
    /// 에너지 바
    /// </summary>
    public UISlider energyBar;

    /// <summary>
    /// 경험치 바
    /// </summary>
    public UISlider expBar;

    /// <summary>
    /// 에너지 레이블
    /// </summary>
    public UILabel energyLabel;

    /// <summary>
    /// 경험치 레이블
    /// </summary>
    public UILabel expLabel;

    /// <summary>
    /// 경험치 얻은 양 레이블
    /// </summary>
    public UILabel expGetAmountLabel;

    /// <summary>
    /// 코인 스프라이트
    /// </summary>
    public UISprite coinSprite;

    /// <summary>
    /// 코인 갯수 레이블
    /// </summary>
    public UILabel coinCountLabel;

    /// <summary>
    /// 레벨 레이블
    /// </summary>
    public UILabel levelLabel;

    /// <summary>
    /// 콤보 레이블
    /// </summary>
    public UILabel comboLabel;

    /// <summary>
    /// 코인 지금 갯수
    /// </summary>
    public int coinCount = 0;

    /// <summary>
    /// 에너지 최대량
    /// </summary>
    public int energyMaxValue;

    /// <summary>
    /// 에너지 지금 양
    /// </summary>
    public int energyCurrentValue;


    /// <summary>
    /// 코인 애니메이션
    /// </summary>
    public Animation coinAnimation;

    /// <summary>
    /// 좌측 상단 패널
    /// </summary>
    public UIPanel panelLT;

    /// <summary>
    /// 가운데 패널
    /// </summary>
    public UIPanel panelCenter;

    /// <summary>
    /// 우측 상단 패널
    /// </summary>
    public UIPanel panelRT;


    /// <summary>
    /// 위임대상 게임오브젝트
    /// </summary>
    public GameObject delegateObj;


    /// <summary>
    /// 쉴드바
    /// </summary>
    public UISlider cp_shieldBar;

    /// <summary>
    /// letter 를 붙일 anchor,,not scrollview
    /// </summary>
    public GameObject anchorForEffectLetter;

    /// <summary>
    /// LETTER 를 스폰 시킬 프리팹
    /// </summary>
    public UILabel cp_effectLetterLabel;

    /// <summary>
    /// LETTER 를 스폰 시킬 프리팹 (RB 용,,get coin..etc)
    /// </summary>
    public UILabel cp_effectLetterLabelForRB;

    /// <summary>
    /// 쉴드바 현재 갯수
    /// </summary>
    int shieldCurrentValue = 0;

    /// <summary>
    /// 쉴드바 최대 갯수
    /// </summary>
    int shieldMaxValue = 0;
    

    void Start () {

        energyBar.sliderValue = 1;
        expBar.sliderValue = 0.0f;
    }
	
	
	void Update () {
	
	}


    /// <summary>
    /// 에너지바 설정 함수
    /// </summary>
    /// <param name="_energyMaxValue">에너지 바 총량</param>
    /// <param name="_energyCurrentValue">에너지 바 현재 량</param>
    public void SetEnergybar(int _energyMaxValue, int _energyCurrentValue)
    {
        // A max of 0 gives an infinite or NaN slider value, since float division does not throw.
        float temp = (float)_energyCurrentValue / (float)_energyMaxValue;
        energyBar.sliderValue = temp;

        // The label shows the raw values, for example 35/50, while the slider gets 35/50 = 0.7.
        string strEnergy = string.Empty + _energyCurrentValue + "/" + _energyMaxValue;
        energyLabel.text = strEnergy;

        // These are cached so AddEnergy, MinusEnergy and ShieldBarEnable work from the last values
        // set here.
        this.energyMaxValue = _energyMaxValue;
        this.energyCurrentValue = _energyCurrentValue;


    }

    /// <summary>
    /// 처음 코인갯수를 설정할때 사용
    /// </summary>
    /// <param name="_count"></param>
    public void SetFirstCoinCount(int _count)
    {

        // The label is set from the argument directly, unlike UpdateCoinCount, which reads the
        // count from GameManager.
        coinCountLabel.text = "X " + _count;
        coinCount = _count;


    }

    /// <summary>
    /// 코인 갯수를 업데이트 할 때 사용
    /// </summary>
    public void UpdateCoinCount()
    {
        GameManager gm_cp = GameManager.GetGameManager_cp();
        // The GameManager count is the source of truth, and the local field only mirrors it for
        // display.
        coinCount = gm_cp.countOfHaveCoins;
        coinCountLabel.text = "X " + coinCount;
        coinAnimation.Play("anim_gui_coin_sprite_scalePingPong");

    }

    /// <summary>
    /// 에너지를 얻었을때 호출
    /// </summary>
    /// <param name="_energy">얻을 에너지</param>
    public void AddEnergy(int _energy)
    {

        //< 에너지 최대량 또는 최소량 체크
        energyCurrentValue += _energy;
        // The value is capped only at the maximum; a negative _energy can take it below zero here.
        if (energyCurrentValue > energyMaxValue) energyCurrentValue = energyMaxValue;
        float temp = (float)energyCurrentValue / (float)energyMaxValue;

        //< 에너지 바 갱신
        energyBar.sliderValue = temp;

        //< 에너지 레이블 갱신
        energyLabel.text = "" + energyCurrentValue + "/" + energyMaxValue;



    }


    /// <summary>
    /// 에너지를 닳을때 호출
    /// </summary>
    /// <param name="_energy">에너지 줄어들 양</param>
    public void MinusEnergy(int _energy)
    {
        //< 에너지 최대량 또는 최소량 체크
        energyCurrentValue -= _energy;

        // The value is clamped at zero so the bar and the label never show negative energy.
        if (energyCurrentValue < 0) energyCurrentValue = 0;


        //< 에너지 레이블 갱신
        energyLabel.text = "" + energyCurrentValue + "/" + energyMaxValue;
        float temp = (float)energyCurrentValue / (float)energyMaxValue;

        //< 에너지 바 갱신
        energyBar.sliderValue = temp;

        //< 에너지바 강렬하게 흔들흔들
        Sequence sq = new Sequence();
        // Each tweener moves the bar 0.02 along x relative to where it is, so the pair moves it
        // out and back.
        Tweener t1 = HOTween.To(energyBar.transform, 0.03f, "position", new PlugVector3X(0.02f, true));
        Tweener t2 = HOTween.To(energyBar.transform, 0.03f, "position", new PlugVector3X(-0.02f, true));
        sq.Append(t1);
        sq.Append(t2);
        // Six loops of the two 0.03 s moves give a shake of about 0.36 s.
        sq.loops = 6;
        sq.Play();
    }


    /// <summary>
    /// exp 바를 설정하고 싶을땐 이 함수를 도용하세요
    /// </summary>
    /// <param name="_percent">총 100 을 기준으로한 퍼센트 값</param>
    public void SetExpBar(float _percent)
    {
        // The input is on a 0 to 100 scale; for example, 45 becomes a slider value of 0.45.
        float realValue = _percent / 100;
        expBar.sliderValue = realValue;


    }

    public void SetExpBarWithCurrentValueAndMaxValue(int currentValue , int maxValue)
    {
        // The value is scaled up to a percent only for SetExpBar to divide it by 100 again; for
        // example, 30/120 gives 25, which gives 0.25.
        float temp = ((float)currentValue / (float)maxValue) * 100;
        expLabel.text = currentValue + " / " + maxValue;
        SetExpBar(temp);

    }



    /// <summary>
    /// 캐릭터 레벨 레이블을 업데이트 할때 사용
    /// </summary>
    /// <param name="_level">현재 레벨</param>
    public void UpdateLevelLabel(int _level)
    {
        levelLabel.text = "Lv " + _level;
    }


    /// <summary>
    /// 게임중 상점쓸때 호출됨
    /// </summary>
    public void OpenShopInGame(GameObject _delegateObj)
    {

        //< 게임 일시정지
        GameObject gm = GameObject.Find("GameManager");
        // The game is paused before the shop is built, so play does not go on under it.
        gm.SendMessage("gamePause");

        //< load shop
        GameObject shopPrefab = Instantiate(Resources.Load("Prefabs/ShopInGame/ShopInGameManager")) as GameObject;
        shopPrefab.transform.parent = panelCenter.transform;
        shopPrefab.transform.localScale = new Vector3(1, 1, 1);
        shopPrefab.transform.localPosition = new Vector3(0, 0, 0);
        ShopInGameManager shopManager = shopPrefab.GetComponent<ShopInGameManager>();
        // The delegate passed in is the GameManager object, not the _delegateObj argument.
        shopManager.initWithDelegate(gm);



    }


    /// <summary>
    /// 중앙을 기준으로 바라봤을때 _x,_y 위치에 떠올라서 사라지는 Letter 를 초기화하는 함수,,찌끄러기 효과로 떠드는 글씨들 위한 함수)
    /// 예를 들어 연속골 NICE  의 letter 를 이 함수를 통해 스폰해준다.
    /// 프리팹 "LabelForAppearAndUpAndFadeOut"
    /// </summary>
    /// <param name="_letter">해당 효과에서 나타나는 label </param>
    /// <param name="x">중앙 기준 x축</param>
    /// <param name="y">중앙 기준 y축</param>
    /// <param name="_color">letter 색</param>
    /// <param name="_multiplyScale">letter 확대비율 1=default</param>
    /// <param name="_isPivotRB">LT 가 기준이 아니라 RB 일때만 true 로 할것</param>
    public void EffectLetterForAppearAndUpAndFadeOut(string _letter, float x, float y, Color _color, float _multiplyScale, bool _isPivotRB = false)
    {

        UILabel usingLabelCP;

        // The RB prefab is used for letters anchored at the bottom right, such as coin pickups.
        if (_isPivotRB)
        {
            usingLabelCP = cp_effectLetterLabelForRB;
        }
        else
        {
            usingLabelCP = cp_effectLetterLabel;
        }


        //< load effect label and setting
        GameObject comboLabelObj = Instantiate(usingLabelCP.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        comboLabelObj.transform.parent = anchorForEffectLetter.transform;
        // The offsets are scaled by 1.125; for example, x = 100 gives 112.5. A z of -1 draws the
        // label in front of its siblings.
        comboLabelObj.transform.localPosition = new Vector3(x * 1.125f, y * 1.125f, -1);
        // The scale multiplies the prefab's own scale, so 1 keeps the prefab size.
        comboLabelObj.transform.localScale = usingLabelCP.transform.localScale * _multiplyScale;
        UILabel comboLabel = comboLabelObj.GetComponent<UILabel>();
        comboLabel.text = _letter;
        comboLabel.color = _color;




        //< move , fade out
        StartCoroutine("Coroutine_EffectLetterForAppearAndUpAndFadeOut", comboLabelObj);

    }

    public IEnumerator Coroutine_EffectLetterForAppearAndUpAndFadeOut(GameObject _labelObj)
    {

        // The label holds still for 0.4 s before it rises and fades.
        yield return new WaitForSeconds(0.4f);

        //< move
        iTween.MoveBy(_labelObj, new Vector3(0.0f, 20.0f / 54.0f, 0.0f), 0.5f);

        //< fade out
        UILabel cp_label = _labelObj.GetComponent<UILabel>();

        // This changes the global default ease for every later HOTween call that gives no ease
        // type.
        HOTween.defEaseType = EaseType.Linear;
        HOTween.To(cp_label, 0.3f, "color", new Color(cp_label.color.r, cp_label.color.g, cp_label.color.b, 0f)).Play();


        // The wait of 0.7 s outlasts both the 0.5 s move and the 0.3 s fade, so the object is
        // destroyed only once they have finished.
        yield return new WaitForSeconds(0.7f);

        Destroy(_labelObj);

    }


    /// <summary>
    /// 콤보 값을 업데이트 할때 사용..상단에 뜨는 글씨들임..NICE! COOL! GOOD!
    /// </summary>
    public void Effect_ComboLetter(string _letter, Color _color, float _multiplyScale)
    {

        //< load effect label and setting
        HOTween.Kill("comboEffect");

        comboLabel.text = _letter;
        comboLabel.color = _color;

        //< fade out sequence
        Sequence sq = new Sequence();
        sq.id = "comboEffect";
        // The target is the label color with alpha 0, read after the new color is applied.
        Tweener t2 = HOTween.To(comboLabel, 0.5f, "color", new Color(comboLabel.color.r, comboLabel.color.g, comboLabel.color.b, 0));

        // The letter stays fully visible for 2 s, then fades over 0.5 s.
        sq.AppendInterval(2.0f);
        sq.Append(t2);
        sq.Play();

    }



    /// <summary>
    /// 경험치 올림 관련 이펙트를 실행할때 사용
    /// </summary>
    public void Effect_ExpLetter(string _letter, Color _color, float _multiplyScale)
    {

        //< load effect label and setting
        HOTween.Kill("expEffect");

        expGetAmountLabel.text = _letter;
        expGetAmountLabel.color = _color;

        //< fade out sequence
        Sequence sq = new Sequence();
        sq.id = "expEffect";
        Tweener t2 = HOTween.To(expGetAmountLabel, 0.2f, "color", new Color(expGetAmountLabel.color.r, expGetAmountLabel.color.g, expGetAmountLabel.color.b, 0));

        sq.AppendInterval(1.0f);
        sq.Append(t2);
        sq.Play();

    }




    /// <summary>
    /// 간단한 메세지를 보여줌,, 스타일에 따른 되묻는 창또한 가능함,,콜백을 받거나 또는 간단히 컨펌만 해주거나 자유롭게 사용하시면됨,,보여주고싶을때 도용바람
    /// 얼마의 돈을 작업에 요구합니다. 진행하시겠습니까?,,,, ONLY_CONFIRM_AND_NO_CALLBACK 이런 느낌,,알림창은 오직 확인만,,미션 실패처럼
    /// </summary>
    /// <param name="_message">메세지</param>
    /// <param name="_id">되묻는창일때 고유번호,,들어온걸 보고 조건에 맞게 처리해줄것</param>
    /// <param name="_style">스타일</param>
    /// <param name="_delegateObj">콜백넘버를 던져줄 대리자 오브젝트</param>
    public static void ShowPopupWindow(string _message, int _id, PopupWindow.PopupStyle _style, GameObject _delegateObj)
    {
        GameObject uiPrefab = Instantiate(Resources.Load("Prefabs/PopupWindow/PopupWindow")) as GameObject;

        // A GameObject named PanelPopup must exist in the scene, or parenting throws.
        GameObject load_panelPopup = GameObject.Find("PanelPopup");

        uiPrefab.transform.parent = load_panelPopup.transform;
        uiPrefab.transform.localScale = new Vector3(1, 1, 1);
        // A z of -50 puts the popup in front of the other UI under the panel.
        uiPrefab.transform.localPosition = new Vector3(0, 0, -50);

        PopupWindow popup = uiPrefab.GetComponent<PopupWindow>();
        popup.initWithStyle(_style, _message, _id, _delegateObj);


    }


    /// <summary>
    /// 화면에 1초 이내로 떴다 사라지는 메세지를 실행합니다.
    /// </summary>
    /// <param name="_message">메세지 내용</param>
    /// <param name="_time">이하 1초</param>
    public static void ShowToastMessage(string _message, float _time)
    {
        GameObject uiPrefab = Instantiate(Resources.Load("Prefabs/ToastMessage/ToastMessage")) as GameObject;

        // A GameObject named AnchorToastMessage must exist in the scene.
        GameObject anchorToastMessage = GameObject.Find("AnchorToastMessage");

        uiPrefab.transform.parent = anchorToastMessage.transform;
        uiPrefab.transform.localScale = new Vector3(1, 1, 1);
        uiPrefab.transform.localPosition = new Vector3(0, 0, 0);

        ToastMessage toast = uiPrefab.GetComponent<ToastMessage>();
        toast.ShowToastMessage(_message, _time);
    }


    /// <summary>
    /// 캐쉬상점 창을 보여줌
    /// </summary>
    public static void ShowCashShop(GameObject _delegateObj)
    {
        GameObject uiPrefab = Instantiate(Resources.Load("Prefabs/CashShop/CashShop")) as GameObject;

        // A GameObject named AnchorCashShop must exist in the scene.
        GameObject load_anchorCashShop = GameObject.Find("AnchorCashShop");

        uiPrefab.transform.parent = load_anchorCashShop.transform;
        uiPrefab.transform.localScale = new Vector3(1, 1, 1);
        uiPrefab.transform.localPosition = new Vector3(0, 0, 0);

        CashShop cashShop = uiPrefab.GetComponent<CashShop>();
        cashShop.initWithDelegate(_delegateObj);
    }


    /// <summary>
    /// panelCenter 의 하위 라벨로 경고 메세지를 보낸다,,잠시후 스스로 사라짐
    /// </summary>
    /// <param name="_message"></param>
    public static void ShowCautionMessage(string _message)
    {
        GameObject anchorCautionMessage = GameObject.Find("PanelCenter");


        //< load label
        GameObject uiPrefab = Instantiate(Resources.Load("Prefabs/CautionLabel/CautionLabel")) as GameObject;

        UILabel cp_Label = uiPrefab.GetComponent<UILabel>();
        cp_Label.text = _message;


        // The prefab's own position and scale are kept as local values under the panel.
        Vector3 prefabPosition = uiPrefab.transform.localPosition;
        Vector3 prefabScale = uiPrefab.transform.localScale;
        uiPrefab.transform.parent = anchorCautionMessage.transform;
        uiPrefab.transform.localPosition = prefabPosition;
        uiPrefab.transform.localScale = prefabScale;

        // The label removes itself after 5 s, with no call needed.
        Destroy(uiPrefab, 5.0f);
    }





    /// <summary>
    /// 쉴드바 활성화
    /// </summary>
    public void ShieldBarEnable()
    {
        cp_shieldBar.gameObject.SetActive(true);
        cp_shieldBar.sliderValue = 1.0f;

        // Shield capacity copies the current energy maximum, so SetEnergybar must have run first,
        // or the division in MinusShieldBar divides by 0.
        shieldMaxValue = energyMaxValue;
        shieldCurrentValue = shieldMaxValue;

    }

    /// <summary>
    /// 쉴드바 비활성화
    /// </summary>
    public void ShieldBarDisable()
    {
        cp_shieldBar.gameObject.SetActive(false);
    }


    /// <summary>
    /// 쉴드바 양 줄이기
    /// </summary>
    /// <param name="_minusAmount"></param>
    public void MinusShieldBar(int _minusAmount)
    {
        // Damage goes below zero here and is clamped on the next line, so the bar stays between 0
        // and 1.
        shieldCurrentValue -= _minusAmount;

        if (shieldCurrentValue < 0) shieldCurrentValue = 0;

        float temp = (float)shieldCurrentValue / (float)shieldMaxValue;
        cp_shieldBar.sliderValue = temp;
    }



}
