/*
 * SpoilsItem shows a count label bound to a model's spoils gold or spoils crystal change event.
 * The label starts at "0" and is replaced by the text of each event's first argument. SpoilsSource
 * binds spoilsGold to gold and spoilsWater to crystal.
 */
using UnityEngine;
using Core.MVC;

public class SpoilsItem : UIView
{
	public UILabel _countLabel;
	SourceTypes _type;

	public void Init(Model model, SourceTypes type)
	{
		base.Init(model);
		_type = type;
		BindEventHandle();
	}

	void BindEventHandle()
	{
		int count = 0;
		switch (_type)
		{
			case SourceTypes.Gold:
				BindModel(RecordEvents.SpoilsGoldChange, CountChange);
				break;
			case SourceTypes.Crystal:
				BindModel(RecordEvents.SpoilsCrystalChange, CountChange);
				break;
		}
		// Shows "0" at bind time, whatever value the model holds already.
		_countLabel.text = count.ToString();
	}

	void CountChange(params object[] obj)
	{
		_countLabel.text = obj[0].ToString();
	}
}
public class SpoilsSource : MonoBehaviour
{
	public SpoilsItem spoilsGold;
	public SpoilsItem spoilsWater;
	
	public void Init()
	{
		spoilsGold.Init(ModelBattlefield.Instance.modelRecord, SourceTypes.Gold);
		spoilsWater.Init(ModelBattlefield.Instance.modelRecord, SourceTypes.Crystal);
	}
}
