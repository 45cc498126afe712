/*
 * Keeps a sprite shadow under the parent character at the ground height recorded in Start, and
 * fades it out as the character rises.
 */
using UnityEngine;

/// <summary>
/// 阴影
/// </summary>
public class ShadowFollower : MonoBehaviour
{
    ZendaRa.StrategyGameKit.BaseCharacter player;
    SpriteRenderer shadow;
    public float hideHeight = 0.3f;
    float groundY;
    // Use this for initialization
    void Start()
    {
        player = GetComponentInParent<ZendaRa.StrategyGameKit.BaseCharacter>();
        shadow = GetComponent<SpriteRenderer>();
        groundY = player.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        shadow.transform.position = new Vector3(player.transform.position.x, groundY + 0.1f, player.transform.position.z);
        // Alpha = 1 - height / hideHeight. With the default 0.3, a character 0.15 above ground
        // gives 0.5, and the shadow reaches zero alpha at 0.3.
        shadow.color = new Color(1, 1, 1, 1f - (player.transform.position.y - groundY) / hideHeight);
    }
}
