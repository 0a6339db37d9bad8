/*
 * Holds a window's nested NGUI panels and the depths they started with, so the whole group can be
 * moved to a new depth while keeping each panel's depth relative to the others.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This should be added to the window's base object.
/// </summary>

[RequireComponent(typeof(UIPanel))]
public class NGUIWindow : UiWindow {

    UICamera uiCamera;
    private readonly List<UIPanel> uiPanels = new List<UIPanel>();
    private readonly List<int> uiPanelDepthBases = new List<int>();

    public UICamera UiCamera
    {
        // Searches up the hierarchy only on first access and keeps the result.
        get { return uiCamera ?? (uiCamera = NGUITools.FindInParents<UICamera>(gameObject)); }
    }

    protected override void Awake()
    {
        base.Awake();
        FindUIPanels(gameObject);
    }

    /// <summary>
    /// Visits children depth-first and adds a child's descendants before the child itself. The
    /// panel on the root object is not collected.
    /// </summary>
    private void FindUIPanels(GameObject transformForSearch)
    {
        foreach (Transform child in transformForSearch.transform)
        {
            FindUIPanels(child.gameObject);
            var uiPanel = child.gameObject.GetComponent<UIPanel>();
            if(uiPanel != null)
            {
                uiPanelDepthBases.Add(uiPanel.depth);
                uiPanels.Add(uiPanel);
            }
        }
    }

    public void SetDepthChilds(int rootDepth)
    {
        for (int i = 0; i < uiPanels.Count; i++)
        {
            if (uiPanels[i] != null)
            {
                // Always adds to the stored starting depth, so calls do not add up. For example, a
                // base of 2 with rootDepth 10 gives 12, and a later call with 20 gives 22.
                // Destroyed panels are skipped.
                uiPanels[i].depth = uiPanelDepthBases[i] + rootDepth;
            }
        }
    }

    protected override void SetActive(GameObject go, bool active)
    {
        NGUITools.SetActive(go, active);
    }
}
