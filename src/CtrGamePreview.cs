/*
 * Drives a scripted preview by turning battle and camera events into steps for PreviewManager.
 * Most handlers just request STEP.NEXT; StartTalk moves the camera left and resets two fields that
 * shape later steps. moveToLeftStep makes the first left camera move after a talk request START,
 * and dieHandle lets the unit-death check advance the script only once per talk.
 */
using Core.MVC;
using UnityEngine;

public class CtrGamePreview : Controller
{
    /// <summary>
    /// Counts CameraMoveToLeft events since the last StartTalk.
    /// </summary>
    private int moveToLeftStep;

    /// <summary>
    /// True until the death check below has fired once; StartTalk sets it back to true.
    /// </summary>
    private bool dieHandle = true;

    public CtrGamePreview()
    {
    }

    public override void RegistEventHandle()
    {
        base.AddEventHandler(EventTypes.UnitStartTalk, new NotifyManager.StandardDelegate(this.StartTalk));
        base.AddEventHandler(EventTypes.MilitaryDie, new NotifyManager.StandardDelegate(this.UnitDieHandle));
        base.AddEventHandler(EventTypes.UnitMilitaryFlee, new NotifyManager.StandardDelegate(this.UnitFleeHandle));
        base.AddEventHandler(EventTypes.UnitFleeFinish, new NotifyManager.StandardDelegate(this.UnitFleeFinish));
        base.AddEventHandler(EventTypes.ClickMouse, new NotifyManager.StandardDelegate(this.ClickMouseHandle));
        base.AddEventHandler(EventTypes.CameraMoveToLeft, new NotifyManager.StandardDelegate(this.CameraMoveToLeft));
        base.AddEventHandler(EventTypes.CameraMoveToRight, new NotifyManager.StandardDelegate(this.CameraMoveToRight));
        base.AddEventHandler(EventTypes.CameraMoveToFarthest, new NotifyManager.StandardDelegate(this.CameraMoveToFarthest));
    }

    private void StartTalk(params object[] objs)
    {
        Camera.main.SendMessage("MoveToLeft");
        this.dieHandle = true;
        this.moveToLeftStep = 0;
    }

    private void UnitDieHandle(params object[] objs)
    {
        // Advances when the unit count from the model equals the count the manager returns for
        // 10010001; with both at 3 one NEXT is sent, and later deaths do nothing until the next
        // talk.
        int movementLifeCount = ManagerBattlefield.Instance.GetMilitaryLifeCount("10010001");
        int unitCount = ModelBattlefield.Instance.modelMilitary.UnitCount();
        if (unitCount == movementLifeCount && this.dieHandle)
        {
            this.dieHandle = false;
            PreviewManager.GetInstance().Next_Step = PreviewManager.STEP.NEXT;
        }
    }

    private void UnitFleeHandle(params object[] objs)
    {
        // Fleeing units head for the fixed world point (12.08, 1.45).
        ManagerBattlefield.Instance.MilitaryFlee(new Vector3(12.08f, 1.45f));
    }

    private void UnitFleeFinish(params object[] objs)
    {
        PreviewManager.GetInstance().Next_Step = PreviewManager.STEP.NEXT;
        // The end window opens only if it is not already shown, so repeated flee finishes don't
        // open it twice.
        if (UIManager.GetInstance().GetGameWindow(WindowID.WindowID_PreviewEnd) == null)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_PreviewEnd, null);
        }
    }

    private void ClickMouseHandle(params object[] objs)
    {
        // Clicks advance the script only while it waits for input; at any other step they are
        // ignored.
        if (PreviewManager.GetInstance().Cur_Step == PreviewManager.STEP.WAIT_INPUT)
        {
            PreviewManager.GetInstance().Next_Step = PreviewManager.STEP.NEXT;
        }
    }

    private void CameraMoveToLeft(params object[] objs)
    {
        // The first left move after a talk starts the script; later ones go on to its next row.
        // The counter goes 0, 1, 2 and so on.
        PreviewManager.GetInstance().Next_Step = (this.moveToLeftStep <= 0) ? PreviewManager.STEP.START : PreviewManager.STEP.NEXT;
        this.moveToLeftStep++;
    }

    private void CameraMoveToRight(params object[] objs)
    {
        PreviewManager.GetInstance().Next_Step = PreviewManager.STEP.NEXT;
    }

    private void CameraMoveToFarthest(params object[] objs)
    {
        PreviewManager.GetInstance().Next_Step = PreviewManager.STEP.NEXT;
    }
}
