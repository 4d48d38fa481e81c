/*
 * Shows a short message that fades in, stays for a given time and fades out, then destroys its own
 * GameObject. Awake makes the label and background fully transparent, and ShowToastMessage runs
 * two matching HOTween sequences, one per widget, that ignore Time.timeScale.
 */
using UnityEngine;

public class ToastMessage : MonoBehaviour
{
	public UILabel messageLabel;
	public UISprite background;
	
	// Use this for initialization
	void Awake()
	{
		// Starting transparent keeps the toast invisible until ShowToastMessage fades it in.
		messageLabel.color = new Color(1, 1, 1, 0);
		background.color = new Color(1, 1, 1, 0);
	}
	
	public void ShowToastMessage(string _message, float _time)
	{
		messageLabel.text = _message;
		
		// Each sequence runs a 0.3 s fade-in, a _time hold and a 0.2 s fade-out; with _time = 2
		// the toast lasts 2.5 s. TimeScaleIndependentUpdate keeps it running while the game is
		// paused with timeScale 0.
		Holoville.HOTween.Sequence mySeq = new Holoville.HOTween.Sequence();
		Holoville.HOTween.Tweener tw1 = Holoville.HOTween.HOTween.To(messageLabel, 0.3f, new Holoville.HOTween.TweenParms().Prop("color", 
			new Color(1, 1, 1, 1)).
			UpdateType( Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate ) );
		Holoville.HOTween.Tweener tw2 = Holoville.HOTween.HOTween.To(messageLabel, 0.2f, new Holoville.HOTween.TweenParms().Prop("color", 
			new Color(1, 1, 1, 0)).
			UpdateType( Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate ) );
		mySeq.Append( tw1 );
		mySeq.AppendInterval( _time );
		mySeq.Append( tw2 );
		mySeq.AppendCallback( callback_AfterFinished );
		mySeq.Play();
		
		Holoville.HOTween.Sequence mySeq2 = new Holoville.HOTween.Sequence();
		Holoville.HOTween.Tweener tw3 = Holoville.HOTween.HOTween.To(background, 0.3f, new Holoville.HOTween.TweenParms().Prop("color", 
			new Color(1, 1, 1, 1)).
			UpdateType( Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate )  );
		Holoville.HOTween.Tweener tw4 = Holoville.HOTween.HOTween.To(background, 0.2f, new Holoville.HOTween.TweenParms().Prop("color", 
			new Color(1, 1, 1, 0)).
			UpdateType( Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate )  );
		mySeq2.Append( tw3 );
		mySeq2.AppendInterval( _time );
		mySeq2.Append( tw4 );
		// The two sequences end together, and both call callback_AfterFinished.
		mySeq2.AppendCallback( callback_AfterFinished );
		mySeq2.Play();
	}
	
	public void callback_AfterFinished()
	{
		// Unity's bool conversion is false for a destroyed object, so Destroy is skipped if the
		// object is already gone.
		if(gameObject)
		{
			Destroy(gameObject);
		}
	}
}
