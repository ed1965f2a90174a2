/*
 * Keeps a stack of parameterless callbacks that the Escape key unwinds one at a time. Callers push
 * with addDelegate, or tuck an entry beneath the top with addAtSecondLast so the current top still
 * runs first. Each Escape press in ESCControll.Update runs the newest entry and then removes it,
 * and with an empty list the press does nothing. The container itself is created on first access
 * through dels.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 游戏中，连接ESc按钮按顺序执行的委託管理
/// </summary>
public class BaseDelegatesEmpty
{

    private List<BaseDelegateEmpty> list;

    public BaseDelegatesEmpty()
    {
        list = new List<BaseDelegateEmpty>();

    }


    public void addDelegate(BaseDelegateEmpty item)
    {
        list.Add(item);
        Debug.Log("添加了一个委托,现在的委托数为:" + list.Count);

    }

    /// <summary>
    /// Expects at least one entry: the old last entry moves up one slot, so with [A, B] adding C
    /// gives [A, C, B].
    /// </summary>
    public void addAtSecondLast(BaseDelegateEmpty item)
    {
        BaseDelegateEmpty last = list[list.Count - 1];
        list[list.Count - 1] = item;
        list.Add(last);
    }

    public void removeDelegate()
    {
        if (list.Count > 0)
        {
            list.RemoveAt(list.Count - 1);
        }
        Debug.Log("移除了一个委托,现在的委托数为:" + list.Count);
    }

    public void handler()
    {
        if (list.Count > 0)
        {
            BaseDelegateEmpty singleDel = list[list.Count - 1];
            singleDel();
            Debug.Log("执行了一个委托");
            removeDelegate(singleDel);
        }
    }

    public void handler(int index)
    {
        if (list.Count > 0)
        {
            list[index]();
            Debug.Log("执行了一个委托");
            removeDelegate(index);
        }
    }

    public void removeDelegate(int index)
    {
        list.RemoveAt(index);
        Debug.Log("移除了一个委托,现在的委托数为:" + list.Count);
    }
    public void removeDelegate(BaseDelegateEmpty del)
    {
        if (list.Contains(del))
        {
            list.Remove(del);
        }
    }

    public BaseDelegateEmpty thelast()
    {
        return list[list.Count - 1];
    }

}

public class ESCControll : BaseMonoBehaviorSingleton<ESCControll>
{
    private BaseDelegatesEmpty _dels;
    public BaseDelegatesEmpty dels
    {
        get
        {
            if (_dels == null)
            {
                _dels = new BaseDelegatesEmpty();
            }
            return _dels;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            dels.handler();
        }
    }
}
