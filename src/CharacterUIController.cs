/*
 * Drives a character's overhead HUD: an HP fill bar, floating heal and damage numbers, and named
 * search-event buttons under this transform. Init must be called with the owning character; it
 * copies the inspector references and starts a coroutine that waits until the character has a
 * CharacterHurtBox before subscribing to ChangeHPEvent, after which every HP change refreshes the
 * bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;
using ZendaRa;

public class CharacterUIController : MonoBehaviour
{
    public Transform Root;
    public Image HPBarUp;
    public Transform HPBarDown;

    protected BaseCharacter character;
    protected Transform root;
    
    protected Image bloodBar;
    protected Transform bloodBarRoot;

    protected Text cpuText;

    public virtual void Init(BaseCharacter character)
    {
        this.character = character;
        root = Root;

        if (HPBarUp != null)
            bloodBar = HPBarUp;
        if (HPBarDown != null)
            bloodBarRoot = HPBarDown;

        StartCoroutine(AddListener());
    }

    public virtual void Reset()
    {
        // The tiny epsilon keeps a MaxBlood of 0 from dividing by zero; for example Blood 30 and
        // MaxBlood 120 give a fill of about 0.25.
        if(bloodBar!=null)
            bloodBar.fillAmount = character.Blood / (character.MaxBlood+0.00001f);
    }

    public virtual void EnableHpBar(bool enabled)
    {
        bloodBarRoot.gameObject.SetActive(enabled);
    }

    IEnumerator AddListener()
    {
        // Polls once per frame; if the hurt box is never assigned, the bar never subscribes to HP
        // changes.
        while (character.CharacterHurtBox == null)
            yield return null;
        character.ChangeHPEvent += OnHpChanged;
    }
    void OnHpChanged(object sender, int value)
    {
        bloodBar.fillAmount = character.Blood / (character.MaxBlood + 0.00001f);
    }

    public virtual void ThrowText(int value)
    {
        // A zero change shows no text; positive values get an explicit plus sign, while negative
        // ones already carry their minus.
        if (value > 0)
        {
            HUDTextPlus.CreateText(character.PointController.GetPoint("BloodTextPoint",true)).Play("+" + value, 0, 1, PreferenceSetting.Instance.HUDTextConfig.initTextSize);
        }
        if (value < 0)
        {
            HUDTextPlus.CreateText(character.PointController.GetPoint("BloodTextPoint", true)).Play("" + value, 0, 0, PreferenceSetting.Instance.HUDTextConfig.initTextSize);
        }
    }

    /// <summary>
    /// 显示寻路事件按键
    /// </summary>
    /// <param name="iconName">图标名字</param>
    /// <returns></returns>
    public virtual Button ShowSearchEventIcon(string iconName)
    {
        // transform.Find does not search recursively, so the icon must be a direct child or named
        // by path; if it is missing, t is null and the next line throws.
        Transform t = transform.Find(iconName);
        Button button = t.GetComponent<Button>();
        t.gameObject.SetActive(true);
        return button;
    }
    /// <summary>
    /// 隐藏寻路事件按键 
    /// </summary>
    /// <param name="iconName">图标名字</param>
    public virtual void HideSearchEventIcon(string iconName)
    {
        Transform t = transform.Find(iconName);
        t.gameObject.SetActive(false);
    }

}
