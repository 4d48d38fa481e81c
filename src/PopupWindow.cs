/*
 * Shows a message with either a single OK button or a Yes/No pair, tells a delegate GameObject
 * which button was pressed, then destroys itself. After instantiating, the caller must call
 * initWithStyle to set the message, id, button layout and receiver. Each button handler first
 * stores the choice in resultPushedBtn and then sends pushedPopupWindowButton with this popup as
 * the argument. The receiver reads the choice and id from that instance before the object is
 * removed.
 */
using UnityEngine;

public class PopupWindow : MonoBehaviour
{
	public enum PopupStyle
	{
		OKBtn,		// 확인버튼.
		YesAndNoBtn,	// 예, 아니오,
	}

    public enum ResultPushedBtn
    {
        Ok,
        Yes,
        No,
    }

	public UILabel	messageLabel;
	public UIButton okButton;
    public UIButton yesButton;
    public UIButton noButton;

	public PopupStyle style;

    /// <summary>
    /// Caller-chosen tag that the receiver reads from the passed popup, so one receiver can tell
    /// several popups apart.
    /// </summary>
    public int id;
    public ResultPushedBtn resultPushedBtn;

	/// <summary>
	/// When this is null, no message is sent, but the button still plays its sound and closes the
	/// popup.
	/// </summary>
	private GameObject delegateObj;


	// Use this for initialization
	void Start ()
	{
		// When no GameManager is found, the open sound is skipped.
		GameManager cp_gameManager = GameManager.GetGameManager_cp();
		if(cp_gameManager)
		{
			cp_gameManager.cp_soundManagerEffect.WindowOpen();
		}
	}

    // 초기화.
    public void initWithStyle(PopupStyle _style, string _message, int _id, GameObject _delegateObj)
    {
        id = _id;
        messageLabel.text = _message;
        SetPopupStyle(_style);

        delegateObj = _delegateObj;
    }

    public void pushedOkButton()
    {
        Debug.Log("Ok");
        // Set before SendMessage, because the receiver reads it from the instance it is handed.
        resultPushedBtn = ResultPushedBtn.Ok;
        
		GameManager cp_gameManager = GameManager.GetGameManager_cp();
		if(cp_gameManager)
		{
			cp_gameManager.cp_soundManagerEffect.ButtonClick1();
		}
		
		if(delegateObj)
        	delegateObj.SendMessage("pushedPopupWindowButton", this);

        // Unity defers Destroy to the end of the frame, and SendMessage above runs synchronously,
        // so the receiver finishes while the popup is still intact.
        PopupWindowDestroy();
    }


    public void pushedYesButton()
    {
        Debug.Log("yes");
		
		GameManager cp_gameManager = GameManager.GetGameManager_cp();
		if(cp_gameManager)
		{
			cp_gameManager.cp_soundManagerEffect.ButtonClick1();
		}
		
        resultPushedBtn = ResultPushedBtn.Yes;
		
		if(delegateObj)
        	delegateObj.SendMessage("pushedPopupWindowButton", this);

        PopupWindowDestroy();
    }

    public void pushedNoButton()
    {
        Debug.Log("no");
		
		GameManager cp_gameManager = GameManager.GetGameManager_cp();
		if(cp_gameManager)
		{
			cp_gameManager.cp_soundManagerEffect.ButtonClick1();
		}
		
        resultPushedBtn = ResultPushedBtn.No;
		
		if(delegateObj)
        	delegateObj.SendMessage("pushedPopupWindowButton", this);

        PopupWindowDestroy();
    }

    public void SetPopupStyle(PopupStyle _style)
    {
        // The chosen buttons are both enabled and shown, and the others are disabled and hidden.
        if (_style == PopupStyle.OKBtn)
        {
            this.okButton.enabled = true;
            this.okButton.gameObject.SetActive(true);
            this.yesButton.enabled = false;
            this.yesButton.gameObject.SetActive(false);
            this.noButton.enabled = false;
            this.noButton.gameObject.SetActive(false);
        }
        else if(_style == PopupStyle.YesAndNoBtn)
        {
            this.okButton.enabled = false;
            this.okButton.gameObject.SetActive(false);
            this.yesButton.enabled = true;
            this.yesButton.gameObject.SetActive(true);
            this.noButton.enabled = true;
            this.noButton.gameObject.SetActive(true);
        }
    }

    public void PopupWindowDestroy()
    {
        Destroy(this.gameObject);
    }
}
