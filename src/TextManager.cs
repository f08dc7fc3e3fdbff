using UnityEngine;

/// <summary>
/// The talk bubble of the intro: one label over the windows that shows what the talking object
/// says, until it is hidden.
/// </summary>
public class TextManager : MonoBehaviour
{
	private UILabel _label;

	public void showDialog(GameObject talker, string text, float width, float height, float fontSize)
	{
		Label().text = text;
		_label.gameObject.SetActive(true);
	}

	public void hide()
	{
		Label().gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		if (_label != null)
		{
			Destroy(_label.gameObject);
		}
	}

	private UILabel Label()
	{
		if (_label == null)
		{
			GameObject dialog = new GameObject("Dialog");
			dialog.transform.SetParent(UIManager.GetInstance().GetTargetRoot(UIWindowType.PopUp), false);
			_label = dialog.AddComponent<UILabel>();
		}
		return _label;
	}
}
