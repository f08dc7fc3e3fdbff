/*
 * A room core that pays out its gold spoils as it loses life, raising SpoilsChange with each
 * payment.
 */
using Core.MVC;
using Core.CSV;

public class ModelCoreRoom : ModelBlock
{
    private int _spoilsGoldMax;
    private int _spoilsGoldLeft;

    public void InitSpoils(int initGold)
    {
        _spoilsGoldLeft = _spoilsGoldMax = initGold;
    }

    public override void GetAttack(int demage)
    {
        base.GetAttack(demage);
        if (_spoilsGoldMax > 0)
        {
            // The gold still held tracks remaining life: with 100 gold and 200 max life, dropping
            // to 150 life keeps 75, so 25 is paid out.
            var costGold = _spoilsGoldLeft - (int)((float)(_spoilsGoldMax * crtLife) / maxLife);
            RaiseEvent(EventTypes.SpoilsChange, costGold);
            _spoilsGoldLeft -= costGold;
        }
    }

    public override void Collapse()
    {
        if (_isExist)
        {
            base.Collapse();
            // On collapse, all remaining gold is raised at once.
            RaiseEvent(EventTypes.SpoilsChange, _spoilsGoldLeft);
        }
    }
}
