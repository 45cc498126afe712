/*
 * Shows a search icon above the character when it touches a collider on the EventCollider layer,
 * and wires that icon's button to run the collider's SearchEvent action. Init must run first to
 * cache the layer index and the parent BaseCharacter. Pressing the button starts a 3-second
 * cooldown, counted down in Update, that keeps the icon from reappearing for the same collider.
 * Touching a different collider clears the cooldown.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;
public class PlayerEventColliderDetector : MonoBehaviour {

    private float IconCDRemain;

    int EventColliderLayer;

    private BaseCharacter baseCharacter;

    public void Init()
    {
        EventColliderLayer = LayerMask.NameToLayer("EventCollider");
        baseCharacter = GetComponentInParent<BaseCharacter>();
        IconCDRemain = 0;
    }

    SearchEvent searchEvent;

    Button headIconButton;

    Collider lastCollider;

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.layer == EventColliderLayer)
        {
            if (lastCollider != collider)
            {
                IconCDRemain = 0;
            }
            if (IconCDRemain > 0)
            {
                return;
            }
            searchEvent = collider.GetComponent<SearchEvent>();
            headIconButton = baseCharacter.CharacterUIController.ShowSearchEventIcon(searchEvent.IconName);
            // Old listeners are removed first, so a click runs only the current collider's action
            // and not one wired on an earlier entry.
            headIconButton.onClick.RemoveAllListeners();
            headIconButton.onClick.AddListener(() =>
            {
                switch (searchEvent.SearchEventType)
                {
                    case SearchEventType.Toast_ScreenDown:
                        Toast.MakeText(searchEvent.ToastContent, 0, 5f).Show();
                        break;
                    case SearchEventType.SendMessage:
                        searchEvent.ReceiveMessageComponent.SendMessage(searchEvent.Message, SendMessageOptions.DontRequireReceiver);
                        break;
                }
                EnterIconCD();
            });
            lastCollider = collider;

        }
    }

    private void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.layer == EventColliderLayer)
        {
            headIconButton.transform.position = Camera.main.WorldToScreenPoint(baseCharacter.PointController.GetPoint("HeadIconPoint", true).position);
            // The cooldown only drops below zero through Update, so the icon reappears once three
            // seconds have passed while the player still stands in the same collider.
            if (IconCDRemain < 0 && lastCollider == collider)
            {
                baseCharacter.CharacterUIController.ShowSearchEventIcon(searchEvent.IconName);
            }

        }
    }


    private void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.layer == EventColliderLayer)
        {
            baseCharacter.CharacterUIController.HideSearchEventIcon(searchEvent.IconName);
        }
    }

    void Update()
    {
        // Keeps counting down past zero; the checks compare with zero, never test for equality.
        IconCDRemain -= Time.deltaTime;
    }

    public void EnterIconCD()
    {
        IconCDRemain = 3f;
        baseCharacter.CharacterUIController.HideSearchEventIcon(searchEvent.IconName);
    }
}
