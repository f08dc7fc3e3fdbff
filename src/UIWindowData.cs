/*
 * Data holders used by the window system: per-window settings, the record used for back
 * navigation, and options plus a payload for showing a window.
 */
using System.Collections.Generic;

public class WindowData
{
	public bool isStartWindow;
	public UIWindowType windowType;
	public UIWindowShowMode showMode;
	public UIWindowColliderMode colliderMode;
}
public class BackWindowSequenceData
{
	public UIBaseWindow hideTargetWindow;
	public List<WindowID> backShowTargets;
}
public class ShowWindowData
{
	public bool forceResetWindow;
	public bool forceClearBackSeqData;
	public object data;
}
