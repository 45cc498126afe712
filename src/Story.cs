/*
 * A node of a story tree. Play claims the StorySystem's single playing slot only if plays are left
 * and nothing else is playing. End frees that slot, counts the play, replaces this node in
 * StoryHeader with its children, destroys itself, then saves and re-detects. StartDetect polls
 * OnDetect, which subclasses override to decide when to play.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 剧情//因为是叶子结点，可以直接挂脚本来实现多种播放方式
/// </summary>
[System.Serializable]
public class Story : MonoBehaviour
{

    /// <summary>
    /// 播放次数限制//默认一次
    /// </summary>
    [Header("播放次数限制")]
    public int PlayTimesLimit = 1;
    [SerializeField]
    [Header("已经被播放过的次数")]
    public int HasPlayedCount = 0;


    [Header("孩子节点")]
    public List<Story> NextStoryList;

    protected StorySystem storySystem;

    // Use this for initialization
    protected virtual void Start()
    {

    }


    public void StartDetect()
    {
        // 禁用重复开启的协程
        if (IsInvoking("OnDetect"))
        {
            CancelInvoke("OnDetect");
        }
        // OnDetect runs at once and then every 0.3 s until it is cancelled or the object is
        // destroyed.
        InvokeRepeating("OnDetect", 0, 0.3f);
    }


    public virtual void OnDetect()
    {
        if (StorySystem.Instance.PlayingStory != null)
        {
            return;
        }
    }

    public virtual bool Play()
    {
        if (HasPlayedCount >= PlayTimesLimit)
        {
            return false;
        }

        if (StorySystem.Instance.PlayingStory != null)
        {
            return false;
        }
        StorySystem.Instance.PlayingStory = this;
        return true;
    }

    public virtual void End()
    {
        HasPlayedCount++; // 播放次数+1
        // The play count is stored in PlayerPrefs under the runtime type name.
        UnityEngine.PlayerPrefs.SetInt(this.GetType().ToString(), HasPlayedCount);
        // 释放
        StorySystem.Instance.PlayingStory = null;

        // 将剧情树.赋值给storySystem.StoryHeader
        storySystem = StorySystem.Instance;
        for (int i = 0; i < storySystem.StoryHeader.Count; i++)
        {
            // Matched by name because the spawned instance is a clone renamed after its entry in
            // the list.
            if (storySystem.StoryHeader[i].name.Equals(name))
            {
                storySystem.StoryHeader.Remove(storySystem.StoryHeader[i]);
                storySystem.StoryHeader.AddRange(NextStoryList);
                // After this node is replaced by its children, RemoveRepeatObj is called on the
                // list, so a child already present is not left twice.
                storySystem.StoryHeader.RemoveRepeatObj();
            }
        }
        Destroy(gameObject); // 销毁自己.gameObject
        storySystem.SaveStoryHeader();
        storySystem.ReDetect(); //保存,重新检测
    }



}
