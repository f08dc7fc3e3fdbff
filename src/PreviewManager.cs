/*
 * Runs a scripted preview sequence, one TemplatePreview row per step, starting at row 1. Other
 * code requests transitions through Next_Step. Update applies the pending step first, advancing
 * the row counter or raising the flee event. Once the current interval has passed since the last
 * timed action, it acts on the row if the current step is NEXT or START. A row with auto above
 * zero hides the dialog and either spawns its listed entries or sends a camera message. Otherwise
 * it shows the row's dialog above a named object and waits in WAIT_INPUT for another Next_Step.
 */
using System;
using System.Collections.Generic;
using Core.CSV;
using Core.MVC;
using UnityEngine;

public class PreviewManager : MonoBehaviour
{
    public enum STEP
    {
        NONE = -1,

        NEXT = 0,
        WAIT_INPUT,
        START,
        WAIT_EVENT,
        FLEE,

        NUM
    }

    /// <summary>
    /// Set in Awake with no check, so it holds the most recently awakened instance, and GetInstance
    /// returns null before any Awake.
    /// </summary>
    static PreviewManager _instance;
    float _lastChangeTime = 0;
    STEP m_step = STEP.NONE;
    STEP m_nextStep = STEP.NONE;

    /// <summary>
    /// One-based key of the current TemplatePreview row, kept at or below the row count.
    /// </summary>
    int step = 1;
    /// <summary>
    /// Minimum seconds between timed actions; it starts at 2.5 and keeps whatever value the last
    /// spawn set.
    /// </summary>
    float _interval = 2.5f;

    enum STEP_STATE
    {
        WAIT_INPUT = 0,
        AUTO_NEXT,
        WAIT_EVENT,
        STATE_FLEE,
        CAMERA_MOVE_RIGHT,
        CAMERA_MOVE_FARTHEST,
        CAMERA_MOVE_LEFT ,
    }
	
    public static PreviewManager GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // If the table is not loaded yet, loading starts with ReadFinish as the callback, and
        // ReadFinish does nothing.
        Dictionary<object, TemplatePreview> csv = CSVManager.GetInstance().GetCsv<TemplatePreview>();
        if (csv == null)
        {
            CSVTemplate.ReadTemplatePreview(ReadFinish);
        }

        GetComponent<TextManager>().hide();

        Camera.main.SendMessage("MoveToNear");

        step = 1;

        ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Play;
    }

    void ReadFinish()
    {
    }

    /// <summary>
    /// Write-only; the value is applied at the start of the next Update, and a second write in the
    /// same frame replaces the first.
    /// </summary>
    public STEP Next_Step
    {
        set
        {
            m_nextStep = value;
        }
    }

    public STEP Cur_Step
    {
        get { return m_step; }
    }

    void Update()
    {
        if (m_nextStep != STEP.NONE)
        {
            switch (m_nextStep)
            {
                case STEP.NEXT:
                    {
                        // Moving past the last row clamps step and clears the request, so m_step
                        // becomes NONE below and the sequence stops acting.
                        step++;

                        Dictionary<object, TemplatePreview> csv = CSVManager.GetInstance().GetCsv<TemplatePreview>();
                        if (step > csv.Count)
                        {
                            step = csv.Count;
                            m_nextStep = STEP.NONE;
                        }
                        break;
                    }
                case STEP.FLEE:
                    NotifyManager.RaiseEvent(EventTypes.UnitMilitaryFlee);
                    break;
            }

            // m_step takes the pending value only after that value's side effects have run; the
            // request is then cleared.
            m_step = m_nextStep;
            m_nextStep = STEP.NONE;
        }

        // Throttle based on Time.time since the last spawn. After a dialog, _lastChangeTime is 0,
        // so the next row runs as soon as it is requested.
        if (Time.time - _lastChangeTime < _interval)
        {
            return;
        }

        switch (m_step)
        {
            case STEP.NEXT:
            case STEP.START:
                {
                    TemplatePreview data = CSVManager.GetInstance().GetData<TemplatePreview>(step);

                    if (data.auto > 0)
                    {
                        GetComponent<TextManager>().hide();
                        if (data.auto == 1)
                        {
                            m_nextStep = STEP.NEXT;
                        }
                        else if (data.auto == 2)
                        {
                            m_nextStep = STEP.WAIT_EVENT;
                        }
                        else if (data.auto == 3)
                        {
                            m_nextStep = STEP.FLEE;
                        }
                        else if (data.auto == 4)
                        {
                            // The camera branches break out of the switch without setting a next
                            // step or the timer, so while m_step stays the same the message is
                            // sent again on each Update.
                            Camera.main.SendMessage("MoveToRight");
                            break;
                        }
                        else if (data.auto == 5)
                        {
                            Camera.main.SendMessage("MovePreview");
                            break;
                        }
                        else if (data.auto == 6)
                        {
                            Camera.main.SendMessage("MoveToLeft");
                            break;
                        }

                        // create is read as pairs of id and count, and every spawn uses the first
                        // two numbers of postion. For example, create [a, 3, b, 1] spawns three of
                        // a and one of b at (postion[0], postion[1], 0).
                        int[] createInfo = data.create.ToIntArray();
                        int[] positonInfo = data.postion.ToIntArray();

                        for (int i = 0; i < createInfo.Length && createInfo.Length >= 2; i += 2)
                        {
                            int count = createInfo[i + 1];

                            for (int j = 0; j < count; j++)
                            {
                                if (ConstantFun.IsMissile(createInfo[i]))
                                {
                                    // The kind of the last spawn sets the wait before the next
                                    // row: 1 second after a missile, 0.5 seconds after a unit.
                                    _interval = 1f;
                                    ModelBattlefield.Instance.modelMilitary.CreateMissile(createInfo[i], new Vector3(positonInfo[0], positonInfo[1], 0));
                                }
                                else
                                {
                                    ModelBattlefield.Instance.modelMilitary.CreateUnit(createInfo[i], new Vector3(positonInfo[0], positonInfo[1], 0));
                                    _interval = 0.5f;
                                }
                            }
                        }

                        _lastChangeTime = Time.time;
                    }
                    else
                    {
                        // The speaker is looked up by name among the active scene objects each
                        // time a dialog row runs.
                        GameObject talker = GameObject.Find(data.gameObject);

                        GetComponent<TextManager>().showDialog(talker, data.talk, 50f, 10f, 15f);
                        m_nextStep = STEP.WAIT_INPUT;

                        _lastChangeTime = 0;
                    }

                    break;
                }

        }
    }
}
