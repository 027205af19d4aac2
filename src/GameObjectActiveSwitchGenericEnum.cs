/*
 * Shows the list entries whose tag equals a chosen value and hides all the others, storing that
 * value so it can be shown again. Show activates each matching target, enables its Animator and
 * plays a fade-in or static state, then records it in CurrentShowGameObject. OnEnable replays the
 * stored value when AutoShowWhenActived is set, and OnDisable hides exactly the recorded objects
 * when AutoHideWhenDeactived is set.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public class GameObjectActiveSwitchGenericEnum<T> : MonoBehaviour
{
    [System.Serializable]
    public class ObjectDataWithEnumTag
    {
        public T EnumTag;
        public Animator TargetAnimator;
        public GameObject TargetObject;
    }
    public bool AutoShowWhenActived = false;
    public bool AutoHideWhenDeactived = true;
    /// <summary>
    /// The context menu on this field runs AutoGetAnimatorInEditor, which fills each entry's
    /// TargetAnimator from its TargetObject.
    /// </summary>
    [ContextMenuItem("Auto Get Animator", "AutoGetAnimatorInEditor")]
    public List<ObjectDataWithEnumTag> ListObjectData = new List<ObjectDataWithEnumTag>();
    public List<GameObject> CurrentShowGameObject = new List<GameObject>();

    protected void AutoGetAnimatorInEditor()
    {
        foreach(var obj in ListObjectData)
        {
            obj.TargetAnimator = obj.TargetObject.GetComponent<Animator>();
        }
    }

    public T ShowEnumValue { get; protected set; }
    virtual public void Show(T enum_tag, bool use_animation = true)
    {
        ShowEnumValue = enum_tag;
        CurrentShowGameObject.Clear();
        // When AutoShowWhenActived is set and the object is inactive, only the value is stored and
        // the list is cleared; OnEnable applies the value later.
        if(AutoShowWhenActived && !gameObject.activeInHierarchy)
        {
            return;
        }

        int list_count = ListObjectData.Count;
        for(int i = 0; i < list_count; i ++)
        {
            var obj = ListObjectData[i];
            if(obj == null || obj.TargetObject == null)
            {
                continue;
            }
            // Several entries may share a tag, and each of them is shown and recorded.
            if(obj.EnumTag.Equals(enum_tag))
            {
                obj.TargetObject.SetActive(true);
                obj.TargetAnimator.enabled = true;
                // With use_animation false the "Stastic" state is played instead of "FadeIn".
                obj.TargetAnimator.Play(use_animation ? "FadeIn" : "Stastic");
                CurrentShowGameObject.Add(obj.TargetObject);
                continue;
            }
            else
            {
                obj.TargetObject.SetActive(false);
                continue;
            }
        }
    }
    protected void OnEnable()
    {
        if(AutoShowWhenActived)
        {
            Show(ShowEnumValue);
        }
    }
    protected void OnDisable()
    {
        if(!AutoHideWhenDeactived)
        {
            return;
        }
        // Only objects recorded by the last Show that got past the inactive check are hidden, so
        // entries hidden by other code are not touched.
        foreach(var obj in CurrentShowGameObject)
        {
            obj.SetActive(false);
        }
    }
}
