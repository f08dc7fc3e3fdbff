/*
 * Grid entry for one soldier in the upgrade window: extends AttackSelect with a unit-type icon, a
 * lock overlay and a hint shown when an upgrade is both unlocked and affordable.
 */
using UnityEngine;

public class UpgradeItem : AttackSelect
{
    public UISprite _attackType;    //兵种图标
    public GameObject _upgradeIcon; //可升级提示

    private int _itemId;            //升级材料Id

    public void Init(int id, int count, string icon, bool isSelect, int unlock, int itemId)
    {
        // The base receives 0 as its last argument; the upgrade material id is kept here for the
        // icon.
        base.Init(id, count, icon, isSelect, unlock, 0);
        _itemId = itemId;
    }

    //更新图标和可升级提示
    public void UpdateIcon()
    {
        _attackType.spriteName = StuffExchange.Instance().get(_itemId - (int)ShopItemID.ShopItem_Money, "attackIcon");
        int max = TemplateMilitary.Instance().getMaxLevel(GetId());
        int curLevel = PlayerPrefs.GetInt(GetId().ToString() + "level", 1);
        int stuffId = TemplateMilitary.Instance().getInt(GetId(), curLevel, "itemId");
        int needStuffCount = TemplateMilitary.Instance().getInt(GetId(), curLevel, "itemCount");
        int needGoldCount = TemplateMilitary.Instance().getInt(GetId(), curLevel, "goldCount");
        _upgradeIcon.SetActive(false);

        // The lock overlay shows while ActiveLevel + 1 is below the unlock value; the hint needs
        // that unlock, a level below max, and enough gold and material for the row at the current
        // level, the same costs UpgradeMilitary charges.
        int unlock = TemplateMilitary.Instance().getInt(GetId(), 0, "unlock");
        objlock.SetActive(LevelManager.Instance.ActiveLevel + 1 < unlock);
        if (curLevel < max && LevelManager.Instance.ActiveLevel + 1 >= unlock)
        {
            int allGoldCount = PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Money).ToString(), 0);
            int allStuffCount = PlayerPrefs.GetInt(stuffId.ToString(), 0);
            _upgradeIcon.SetActive(allGoldCount >= needGoldCount && !(allStuffCount < needStuffCount));
        }
    }
}
