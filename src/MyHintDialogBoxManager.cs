/*
 * Confirmation dialog for spending a hint. Setting HintType shows the matching one of three icons,
 * and setting TitleText or MessageText writes the labels. OK and Cancel each go back one screen
 * and then call dialogBoxDelegate with true or false. clickDisabled blocks clicks from Awake until
 * OnEnable and is set again after the first click, so each showing accepts one click.
 */
using UnityEngine;

public class MyHintDialogBoxManager : MonoBehaviour {
	/*
	Icon for Hints
	*/
	
	public UISprite SolveHintIcon;
	public UISprite ShowLetterHintIcon;
	public UISprite RemoveLetterHintIcon;
	
	private MyHintEnum _HintType;
	
	public GameObject OkButton;
	public GameObject CancelButton;
	
	/*
	Setting the Title of the DialogBox
	*/
	public UILabel UILabelTitle;
	private string _TitleText;
	
	/*
	Setting the Message of the Dialogbox
	*/
	public UILabel UILabelMessage;
	private string _MessageText;
	
	//pass the message from main class using this:
	public DialogBoxResultDelegate dialogBoxDelegate; //You can then attach a method to the delegate 	
	public delegate void DialogBoxResultDelegate(bool response);
	
	private bool clickDisabled;
	
	/// <summary>
	/// A value outside the three cases stores the type but leaves the icons as they were.
	/// </summary>
	public MyHintEnum HintType {
		get {
			return this._HintType;
		}
		set {
			_HintType = value;
			
			switch(_HintType)
			{
			case MyHintEnum.HINT_SOLVE_QUESTION:
				SolveHintIcon.enabled = true;
				ShowLetterHintIcon.enabled = false;
				RemoveLetterHintIcon.enabled = false;
				break;
			case MyHintEnum.HINT_SHOW_LETTER:
				SolveHintIcon.enabled = false;
				ShowLetterHintIcon.enabled = true;
				RemoveLetterHintIcon.enabled = false;
				break;
			case MyHintEnum.HINT_REMOVE_LETTER:
				SolveHintIcon.enabled = false;
				ShowLetterHintIcon.enabled = false;
				RemoveLetterHintIcon.enabled = true;
				break;
			}
		}
	}
	
	public string TitleText {
		get 
		{
			return this._TitleText;
		}
		set 
		{
			_TitleText = value;
			UILabelTitle.text = _TitleText;
		}
	}
	
	public string MessageText {
		get
		{	
			return this._MessageText;
		}
		set 
		{
			_MessageText = value;
			UILabelMessage.text = _MessageText;
		}
	}
	
	void Awake()
	{
		// Stays true until OnEnable, so clicks before the first enable are ignored.
		clickDisabled = true;
		
		if(OkButton != null)
		{
			UIEventListener.Get(OkButton).onClick = OkButtonOnClick;
		}
		if(CancelButton != null)
		{
			UIEventListener.Get(CancelButton).onClick = CancelButtonOnClick;
		}
	}
	
	void OnEnable()
	{
		// Each time the dialog is enabled, one click is accepted again.
		clickDisabled = false;
	}
	
	void OkButtonOnClick(GameObject go)
	{
		if(clickDisabled)
			return;
		
		clickDisabled = true;
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		// GoBack runs before the delegate, so the caller's callback runs after the screen change
		// has been requested.
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().GoBack();
		if(dialogBoxDelegate != null){ //If you assigned it
			dialogBoxDelegate(true);
		}
	}
	
	void CancelButtonOnClick(GameObject go)
	{
		if(clickDisabled)
			return;
		
		clickDisabled = true;
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().GoBack();
		if(dialogBoxDelegate != null){ //If you assigned it
			dialogBoxDelegate(false);
		}
	}
}
