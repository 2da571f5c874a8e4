/*
 * Manages a feedback popup that is hidden in Awake and opened with a headline and description. The
 * static Instance is set in Awake or found in the scene on first access. FeedBackNow logs the
 * typed text and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using setGradeKeys;

public class FeedBackPopup : MonoBehaviour
{
	public Text HeadLine;
	public Text Description;
	public Text feedBackText;
	public Button[] Buttons;
	public static FeedBackPopup Instance
	{
		get
		{
			if (_instance == null)
			{
				// FindObjectOfType skips inactive objects, so this lookup only succeeds while the
				// popup is active.
				_instance = FindObjectOfType<FeedBackPopup>();
			}
			return _instance;
			
		}
	}
	private static FeedBackPopup _instance;

	void Awake()
	{
		_instance = this;
		gameObject.SetActive(false);
	}
	
	public void Open(string headlines ,string _description)
	{
		HeadLine.text = headlines;
		Description.text = _description;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void FeedBackNow()
	{	
		Debug.Log("FeedBack................"+feedBackText.text);


	  gameObject.SetActive (false);
	
	}

}
