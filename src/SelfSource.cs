/*
 * SelfItem is a counter label bound to the gold or crystal change event of a model. On each change
 * it runs the displayed number from its current value to the new one over timeMax seconds, with
 * the icon's scale tween on while the counter runs. SelfSource sets up only the gold item, from
 * the battlefield record model.
 */
using UnityEngine;
using Core.MVC;

public class SelfItem : UIView
{
	public UILabel crtCount;
	public UISprite icon;
	int _countTo = 0;
	int _countFrom = 0;
	int _countCrt = 0;
	float _timeTo = 0;
	bool _isJump = false;
	public float timeMax;
	SourceTypes _type;
	TweenScale _iconAnim;
	public void Init(Model model, SourceTypes type)
	{
		base.Init(model);
		// Init zeroes the counter and resets the icon scale, so reusing the item starts from 0.
		_countFrom = _countTo = _countCrt = 0;
		_isJump = false;
		_type = type;
		_iconAnim = this.icon.GetComponent<TweenScale>();
		_iconAnim.enabled = false;
		this.icon.transform.localScale = Vector3.one;
		BindEventHandle();
	}

	void Update()
	{
		if (_isJump)
		{
			// The fraction is 1 minus the remaining time over timeMax. For example, from 100 to
			// 200 with timeMax 2, after 0.5 s it is 0.25, which shows 125. Mathf.Lerp clamps the
			// fraction, so the last frame shows the target; timeMax must not be 0.
			_countCrt = (int)Mathf.Lerp(_countFrom, _countTo, 1 - (_timeTo - Time.time) / timeMax);
			SetCrtCount(_countCrt);
			if (Time.time > _timeTo)
			{
				_isJump = false;
				_iconAnim.enabled = false;
			}
		}
	}

	void BindEventHandle()
	{
		switch (_type)
		{
			case SourceTypes.Gold:
				BindModel(RecordEvents.SelfGoldChange, CountChange);
				break;
			case SourceTypes.Crystal:
				BindModel(RecordEvents.SelfCrystalChange, CountChange);
				break;
			default:
				break;
		}
		SetCrtCount(_countCrt);
	}
	void CountChange(params object[] obj)
	{
		_countTo = (int)obj[0];
		// Starting from the displayed value lets a change that arrives mid-count carry on from
		// where the counter is.
		_countFrom = _countCrt;
		_timeTo = Time.time + timeMax;
		_isJump = true;
		_iconAnim.enabled = true;
	}

	void SetCrtCount(int crt)
	{
		crtCount.text = crt.ToString();
	}
}
public class SelfSource : MonoBehaviour
{
	public SelfItem selfGold;
	public void Init()
	{
		selfGold.Init(ModelBattlefield.Instance.modelRecord, SourceTypes.Gold);
	}
}
