/*
 * Assigns NGUI panel depths to windows by their list position, so later windows draw above earlier
 * ones. It also places a modal background panel one depth below the last window.
 */
using System.Collections.Generic;
using UnityEngine;


public class NGUIWindowsReposition : IWindowReposition
{
	public void RepositionWindows(List<UiWindow> windows, int startdepth, int depthStep)
	{
		// Windows that are not NGUIWindow, or that have no UIPanel, are skipped but still use up
		// their index, so the depth gaps stay fixed.
		for(int i = 0;i < windows.Count;i++)
		{
			UiWindow win = windows[i];
			if(win is NGUIWindow)
			{
				UIPanel panel = win.GetComponent<UIPanel>();
				if(panel == null)
					continue;

				// For example, startdepth 10, depthStep 5 and i 2 give depth 21. Child widgets are
				// then updated from that panel depth.
				panel.depth = startdepth + depthStep * i + 1;
				(win as NGUIWindow).SetDepthChilds(panel.depth);
			}
		}
	}
	
	public void RepositionModalWindowBackground(Transform modalWindowBackground, List<UiWindow> windows, int startdepth, int depthStep)
	{
		if(modalWindowBackground == null)
                return;

		UIPanel panel = modalWindowBackground.GetComponent<UIPanel>();
		
		if(panel == null)
		{
			return;
		}

		// With 3 windows this gives startdepth + 2 * depthStep, one less than the last window's
		// depth. An empty list gives startdepth - depthStep.
		panel.depth = startdepth + (windows.Count - 1) * depthStep;
	}
}
