/*
 * Keeps a selected index for a set of buttons and mirrors it onto their UIToggle components.
 * Clicks call Change, which runs the optional guard, stores the index, updates the toggles and
 * reports through onChange. Select only redraws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 页签组：点击第 i 个按钮选中 i，选中的按钮 UIToggle 为 true，其余为 false。
/// check 返回 false 时保持原来的选中项，不回调 onChange。
/// </summary>
public class UIGroup
{
    private List<GameObject> buttons;
    private Handler<int> onChange;
    private Func<int, bool> check;
    private int _value;

    public UIGroup(List<GameObject> buttons, Handler<int> onChange) : this(buttons, onChange, null)
    {
    }

    public UIGroup(List<GameObject> buttons, Handler<int> onChange, Func<int, bool> check)
    {
        this.buttons = buttons;
        this.onChange = onChange;
        this.check = check;
        for (int i = 0; i < buttons.Count; i++)
        {
            // Copies the loop variable so that each handler keeps its own index.
            int index = i;
            MyEventListener.Get(buttons[i]).onClick = go => Change(index);
        }
        // Starts with index 0 shown as selected, without calling onChange.
        Select(_value);
    }

    public int value
    {
        get { return _value; }
    }

    public void Change(int index)
    {
        if (check != null && !check(index))
        {
            // Re-applies the old selection to undo any toggle change the click made.
            Select(_value);
            return;
        }
        _value = index;
        Select(index);
        if (onChange != null)
        {
            onChange(index);
        }
    }

    private void Select(int index)
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            UIToggle toggle = buttons[i].GetComponent<UIToggle>();
            if (toggle != null)
            {
                toggle.value = i == index;
            }
        }
    }
}
