/*
 * Holds the full story list, the current front of the story tree (StoryHeader) and the one story
 * playing now. The front is saved in PlayerPrefs as names through PlayerPrefsX and rebuilt by
 * matching those names against Stories. ReDetect runs after each successful framework load event
 * and after every Story End; it spawns a Resources prefab for each front story that is not yet a
 * child and starts its detection. Instance is set in Awake, so other scripts can use it from Start
 * on.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using ZendaRa;

/// <summary>
/// 剧情系统
/// </summary>
public sealed class StorySystem : MonoBehaviour
{
    // 总的剧情树
    [SerializeField]
    public List<Story> Stories;

    // 目前读取的剧情树
    [SerializeField]
    public List<Story> StoryHeader;


    public static StorySystem Instance;

    // 当前正在播放的剧情树
    [HideInInspector]
    public Story PlayingStory;

    Story story;
    const string storyPrefabPath = "Prefab/StoryScript/";

    public void SaveStoryHeader()
    {
        // The array is sized to StoryHeader, so header entries not found in Stories leave null
        // slots at the end.
        string[] array = new string[StoryHeader.Count];
        int count = 0;
        for (int i = 0; i < StoryHeader.Count; i++)
        {
            for (int j = 0; j < Stories.Count; j++)
            {
                if (Stories[j].Equals(StoryHeader[i]))
                {
                    array[count] = Stories[j].name;
                    count++;
                }
            }
        }
        PlayerPrefsX.SetStringArray("StoryHeader", array);
    }

    public void LoadStoryHeader()
    {
        if (StoryHeader != null)
        {
            StoryHeader.Clear();
        }
        else
        {
            StoryHeader = new List<Story>(4);
        }

        // The rebuilt list follows the order of Stories, not the order of the saved names.
        string[] stringarray = PlayerPrefsX.GetStringArray("StoryHeader");
        for (int i = 0; i < Stories.Count; i++)
        {
            for (int j = 0; j < stringarray.Length; j++)
            {
                if (stringarray[j].Equals(Stories[i].name))
                {
                    StoryHeader.Add(Stories[i]);
                }
            }
        }
    }

    public void ClearSaveData()
    {
        PlayerPrefs.DeleteKey("StoryHeader");
        for (int i = 0; i < Stories.Count; i++)
        {
            Stories[i].HasPlayedCount = 0;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Saved data is loaded only if it exists; otherwise the serialized StoryHeader is kept.
        if (PlayerPrefsX.GetStringArray("StoryHeader").Length > 0)
        {
            LoadStoryHeader();
        }


        DontDestroyOnLoad(gameObject);
        StartCoroutine(WaitFrameworkInit());

    }


    IEnumerator WaitFrameworkInit()
    {
        // Waits a frame at a time until the framework instance exists before subscribing to its
        // load event.
        while (ZendaRaFramework.Instance == null)
        {
            yield return 0;
        }

        ZendaRaFramework.Instance.loadEvent += (type) =>
        {
            if (type == ZendaRa.LoadEvenetType.SUCCESS)
            {
                ReDetect();
            }
        };
    }

    // 重新检测
    public void ReDetect()
    {
        // Passing through a HashSet removes duplicate entries from the header.
        HashSet<Story> hashset_story = new HashSet<Story>(StoryHeader);
        StoryHeader.Clear();
        foreach (var item in hashset_story)
        {
            StoryHeader.Add(item);
        }
        List<Story> detectList = new List<Story>(10);
        detectList.Clear();
        // Keeps only header stories that are also in Stories, in the order of Stories.
        for (int i = 0; i < Stories.Count; i++)
        {
            for (int j = 0; j < StoryHeader.Count; j++)
            {
                if (StoryHeader[j].Equals(Stories[i]))
                {
                    detectList.Add(Stories[i]);
                }
            }
        }
        for (int i = 0; i < detectList.Count; i++)
        {
            // An existing child with that name means the story is already active, so it is not
            // spawned twice.
            if (transform.Find(detectList[i].gameObject.name) == null)
            {
                // The prefab is loaded from "Prefab/StoryScript/" plus the story name, and renamed
                // so that Instantiate's "(Clone)" suffix is removed and the name lookups here and
                // in Story.End match.
                story = Instantiate(Resources.Load(storyPrefabPath + detectList[i].gameObject.name) as GameObject, transform).GetComponent<Story>();
                story.name = detectList[i].gameObject.name;
                story.StartDetect();
            }

        }
    }

}
