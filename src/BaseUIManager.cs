/*
 * Keeps the panels that sit directly under this object and tracks which one is current. Setting
 * currentPanel closes the old panel and opens the new one, but only for panels in the list.
 * Reading currentPanel with none set hides every active panel and falls back to the first in the
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;


public class BaseUIManager : MonoBehaviour
{

    /// <summary>
    /// Public so it can be filled in the Inspector. While it is null, the property rebuilds it from
    /// the children.
    /// </summary>
    public List<BasePanel> _panlesList;

    public List<BasePanel> panlesList
    {
        get
        {
            if (_panlesList == null)
            {
                AddPanels();
            }
            return _panlesList;
        }
    }

    /// <summary>
    /// Replaces the list with the first BasePanel on each direct child, in hierarchy order. Deeper
    /// descendants are not included.
    /// </summary>
    public void AddPanels()
    {
        _panlesList = new List<BasePanel>();
        for (int i = 0; i < transform.childCount; i++)
        {
            BasePanel panel = transform.GetChild(i).GetComponent<BasePanel>();
            if (panel != null)
            {
                _panlesList.Add(panel);
            }
        }
    }

    protected BasePanel _currentPanel;

    public BasePanel currentPanel
    {
        get
        {
            // On first read, active panels are hidden and the first listed panel becomes current
            // without Open being called, so it stays hidden. An empty list throws here.
            if (_currentPanel == null)
            {
                closeAll();
                _currentPanel = panlesList[0];
            }
            return _currentPanel;
        }
        set
        {
            //判断是否存在这个面板
            if (panlesList.Contains(value))
            {
                // Reads the property rather than the field, so with nothing current yet the getter
                // first hides all panels, and that fallback panel is then closed.
                currentPanel.Close();
                _currentPanel = value;
                _currentPanel.Open();
            }
            else
            {
                // An unlisted or null panel pauses the editor and leaves the current panel
                // unchanged.
                Debug.Break();
            }
        }
    }

    /// <summary>
    /// Without includeInactive, only active panels are returned, including one on this object
    /// itself.
    /// </summary>
    public void closeAll()
    {
        foreach (BasePanel panel in transform.GetComponentsInChildren<BasePanel>())
        {
            panel.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Writes the field directly, so unlike the currentPanel setter it does not check the panel
    /// list.
    /// </summary>
    public virtual void OpenAndClosePanel(BasePanel panel)
    {
        //关闭当前panel
        ClosePanel(_currentPanel);
        //开启panel
        _currentPanel = panel;
        OpenPanel(_currentPanel);
    }
    /// <summary>
    /// Goes through the validated setter, so a type with no listed panel ends in the Debug.Break
    /// branch.
    /// </summary>
    public virtual void OpenAndClosePanel<T>() where T : BasePanel
    {
        GetPanelByType<T>();
        currentPanel = GetPanelByType<T>();
    }
    /// <summary>
    /// Matches the exact runtime type, not subclasses. If several panels match, the last one wins,
    /// and it returns null if none match.
    /// </summary>
    public BasePanel GetPanelByType<T>() where T : BasePanel
    {
        BasePanel panel = null;
        for (int i = 0; i < panlesList.Count; i++)
        {
            if (panlesList[i].GetType().Equals(typeof(T)))
            {
                panel = panlesList[i];
            }
        }
        return panel;
    }
    public virtual void OpenPanel(BasePanel panel)
    {
        panel.Open();
    }

    public virtual void ClosePanel(BasePanel panel)
    {
        panel.Close();
    }
}
