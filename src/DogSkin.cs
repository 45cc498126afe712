/*
 * Dresses a character rig of 17 named SpriteRenderers with equipment sprites and optional particle
 * effects, using part records from GameData.Instance.partEquipDataDictionary and sprites from
 * DataInterface.Instance.AllPartSpriteDic. Awake finds the renderers by child name and stores them
 * in a fixed index layout. For each part ID, SetSkin reads the part's type2 to pick a slot group
 * and fills that group from the part's sprite list in order. It then attaches the part's permanent
 * effect to the group's slot, or removes any effect already there. ClearSkin blanks every renderer
 * with a 1x1 sprite. Awake must run before SetSkin or ClearSkin, because both use the array, list
 * and sprite built there.
 */
using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;
using ZendaRa;
using Debug = ZendaRa.Debugx;

public class DogSkin : MonoBehaviour
{
    /// <summary>
    /// Searched for in Awake: first this object and its parents, then its children, then this
    /// object alone. If none is found, a warning is logged and nothing else changes.
    /// </summary>
    private SkeletonAnimator skeletonAnimator;
    /// <summary>
    /// Scratch list shared by SetSkin calls. It is cleared at the start of each call and then holds
    /// that part's sprites in spriteName order.
    /// </summary>
    private List<Sprite> sprites;
    /// <summary>
    /// Made in Awake from a new 1x1 texture, so ClearSkin can assign a real sprite instead of null.
    /// </summary>
    private Sprite emptySprite;

    /// <summary>
    /// Fixed layout by child name: 0 is 1_1, 1-2 are 2_1 and 2_2, 3-8 are 3_1 to 3_6, 9-12 are 4_1
    /// to 4_4, and 13-16 are 5_1, 6_1, 7_1 and 8_1. The switches in SetSkin depend on this order.
    /// </summary>
    private SpriteRenderer[] spriteRenderer;

    private void Awake()
    {
        skeletonAnimator = transform.GetComponentInParent<SkeletonAnimator>();
        if (skeletonAnimator == null)
        {
            skeletonAnimator = transform.GetComponentInChildren<SkeletonAnimator>();
        }

        if (skeletonAnimator == null)
        {
            skeletonAnimator = GetComponent<SkeletonAnimator>();
        }
        if (skeletonAnimator == null)
        {
            Debug.LogWarning("SkeletonAnimator = null");
        }
        sprites = new List<Sprite>();
        emptySprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        // The array is new here, so every slot starts null. Each check below therefore runs its
        // FindDeepChild lookup.
        spriteRenderer = new SpriteRenderer[17];
        if (spriteRenderer[0] == null)
        {
            spriteRenderer[0] = transform.FindDeepChild("1_1").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[1] == null)
        {
            spriteRenderer[1] = transform.FindDeepChild("2_1").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[2] == null)
        {
            spriteRenderer[2] = transform.FindDeepChild("2_2").GetComponent<SpriteRenderer>();
        }
        if (spriteRenderer[3] == null)
        {
            spriteRenderer[3] = transform.FindDeepChild("3_1").GetComponent<SpriteRenderer>();
        }
        if (spriteRenderer[4] == null)
        {
            spriteRenderer[4] = transform.FindDeepChild("3_2").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[5] == null)
        {
            spriteRenderer[5] = transform.FindDeepChild("3_3").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[6] == null)
        {
            spriteRenderer[6] = transform.FindDeepChild("3_4").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[7] == null)
        {
            spriteRenderer[7] = transform.FindDeepChild("3_5").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[8] == null)
        {
            spriteRenderer[8] = transform.FindDeepChild("3_6").GetComponent<SpriteRenderer>();
        }
        if (spriteRenderer[9] == null)
        {
            spriteRenderer[9] = transform.FindDeepChild("4_1").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[10] == null)
        {
            spriteRenderer[10] = transform.FindDeepChild("4_2").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[11] == null)
        {
            spriteRenderer[11] = transform.FindDeepChild("4_3").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[12] == null)
        {
            spriteRenderer[12] = transform.FindDeepChild("4_4").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[13] == null)
        {
            spriteRenderer[13] = transform.FindDeepChild("5_1").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[14] == null)
        {
            spriteRenderer[14] = transform.FindDeepChild("6_1").GetComponent<SpriteRenderer>();
        }
        if (spriteRenderer[15] == null)
        {
            spriteRenderer[15] = transform.FindDeepChild("7_1").GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer[16] == null)
        {
            spriteRenderer[16] = transform.FindDeepChild("8_1").GetComponent<SpriteRenderer>();
        }
    }

    /// <summary>
    /// Applies the IDs in array order. A later ID with the same type2 overwrites the sprites of an
    /// earlier one and replaces its effect.
    /// </summary>
    public void SetSkin(string[] equipPartID, bool IsMonster)
    {
        for (int i = 0; i < equipPartID.Length; i++)
        {
            SetSkin(equipPartID[i], IsMonster);
        }
    }

    /// <summary>
    /// An ID of "-1" leaves everything as it is. Any other ID must be a key in
    /// partEquipDataDictionary, and each of its sprite names must be a key in AllPartSpriteDic, or
    /// the dictionary indexer throws KeyNotFoundException.
    /// </summary>
    public void SetSkin(string equipPartID, bool IsMonster)
    {
        if (equipPartID.Equals("-1")) return;
        sprites.Clear();
        // The test looks at spriteName[0] on every pass. If the first name is "-1", nothing is
        // added, the method returns at the Count check below, and the slot's sprites and effect
        // stay as they were.
        for (int i = 0; i < GameData.Instance.partEquipDataDictionary[equipPartID].spriteName.Length; i++)
        {
            if (!GameData.Instance.partEquipDataDictionary[equipPartID].spriteName[0].Equals("-1"))
            {
                sprites.Add(DataInterface.Instance.AllPartSpriteDic[GameData.Instance
                    .partEquipDataDictionary[equipPartID].spriteName[i]]);
            }
        }

        if (sprites.Count == 0) return;
        // Each group reads a fixed number of sprites: "2" needs two, "3" six and "4" four. A
        // shorter list throws ArgumentOutOfRangeException after the earlier slots are already set.
        // Example: type2 "4" with names [a,b,c,d] puts a on 4_1, b on 4_2, c on 4_3 and d on 4_4.
        // A type2 outside "1" to "8" changes no sprite, but the effect handling below still runs.
        switch (GameData.Instance.partEquipDataDictionary[equipPartID].type2)
        {
            case "1":
                spriteRenderer[0].sprite = sprites[0];
                break;
            case "2":
                spriteRenderer[1].sprite = sprites[0];
                spriteRenderer[2].sprite = sprites[1];
                break;
            case "3":
                spriteRenderer[3].sprite = sprites[0];
                spriteRenderer[4].sprite = sprites[1];
                spriteRenderer[5].sprite = sprites[2];
                spriteRenderer[6].sprite = sprites[3];
                spriteRenderer[7].sprite = sprites[4];
                spriteRenderer[8].sprite = sprites[5];
                break;
            case "4":
                spriteRenderer[9].sprite = sprites[0];
                spriteRenderer[10].sprite = sprites[1];
                spriteRenderer[11].sprite = sprites[2];
                spriteRenderer[12].sprite = sprites[3];
                break;
            case "5":
                spriteRenderer[13].sprite = sprites[0];
                break;
            case "6":
                spriteRenderer[14].sprite = sprites[0];
                break;
            case "7":
                spriteRenderer[15].sprite = sprites[0];
                break;
            case "8":
                spriteRenderer[16].sprite = sprites[0];
                break;
            default:
                break;
        }

        if (GameData.Instance.partEquipDataDictionary[equipPartID].permanentEffect != "-1")
        {
            // The effect name from the part record is appended to this Resources folder path and
            // loaded as a prefab.
            string s = "Particle/Prefab/body/" + GameData.Instance.partEquipDataDictionary[equipPartID].permanentEffect;
            GameObject effect = Instantiate(Resources.Load(s) as GameObject);
            // The prefab's own local rotation is captured here and set back after reparenting.
            Quaternion tempQ = effect.transform.localRotation;
            // For monsters, only the two effect names listed below use identity rotation. Every
            // other effect keeps the prefab rotation.
            if (IsMonster)
            {
                switch (GameData.Instance.partEquipDataDictionary[equipPartID].permanentEffect)
                {
                    case "zhizhu_EYE":
                    case "zhizhu_wuqi":
                        tempQ = Quaternion.identity;
                        break;
                    default:
                        break;
                }
            }

            // Each slot holds one effect as its first child. The old one is destroyed at once,
            // before the new one is parented, so a later part for the same slot in the same call
            // finds the new effect at GetChild(0). For type "2", the effect goes on 2_2, the second
            // sprite of the pair.
            switch (GameData.Instance.partEquipDataDictionary[equipPartID].type2)
            {
                // Only types "1", "2", "5", "6", "7" and "8" have a slot for effects. For any
                // other type2, the effect is not parented here.
                case "1":
                    if (spriteRenderer[0].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[0].transform.GetChild(0).gameObject);
                    }

                    effect.transform.SetParent(spriteRenderer[0].transform);
                    break;
                case "2":
                    if (spriteRenderer[2].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[2].transform.GetChild(0).gameObject);
                    }

                    effect.transform.SetParent(spriteRenderer[2].transform);
                    break;
                case "5":
                    if (spriteRenderer[13].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[13].transform.GetChild(0).gameObject);
                    }

                    effect.transform.SetParent(spriteRenderer[13].transform);
                    break;
                case "6":
                    if (spriteRenderer[14].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[14].transform.GetChild(0).gameObject);
                    }

                    effect.transform.SetParent(spriteRenderer[14].transform);
                    break;
                case "7":
                    if (spriteRenderer[15].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[15].transform.GetChild(0).gameObject);
                    }

                    effect.transform.SetParent(spriteRenderer[15].transform);
                    break;
                case "8":
                    if (spriteRenderer[16].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[16].transform.GetChild(0).gameObject);
                    }

                    effect.transform.SetParent(spriteRenderer[16].transform);
                    break;
            }

            // Position and scale are set after SetParent, so the effect sits at the slot's local
            // origin at unit scale. This holds whatever the effect's world transform was when it
            // was instantiated.
            effect.transform.localPosition = new Vector3(0, 0, 0);
            effect.transform.localRotation = tempQ;
            effect.transform.localScale = Vector3.one;
            // X and y of permanentEffectOffset are added to the origin just set, and z stays 0.
            // Example: an offset of (0.2, -0.1) places the effect at local (0.2, -0.1, 0).
            effect.transform.localPosition = new Vector3(
                effect.transform.localPosition.x + GameData.Instance.partEquipDataDictionary[equipPartID]
                    .permanentEffectOffset.ToVector3(0).x,
                effect.transform.localPosition.y + GameData.Instance.partEquipDataDictionary[equipPartID]
                    .permanentEffectOffset.ToVector3(0).y,
                effect.transform.localPosition.z);
        }
        else
        {
            // The part has no effect, so any effect left on this group's slot from an earlier part
            // is destroyed and does not linger. The slots are the same ones the attach switch
            // above uses.
            switch (GameData.Instance.partEquipDataDictionary[equipPartID].type2)
            {
                case "1":
                    if (spriteRenderer[0].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[0].transform.GetChild(0).gameObject);
                    }

                    break;
                case "2":
                    if (spriteRenderer[2].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[2].transform.GetChild(0).gameObject);
                    }

                    break;
                case "5":
                    if (spriteRenderer[13].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[13].transform.GetChild(0).gameObject);
                    }

                    break;
                case "6":
                    if (spriteRenderer[14].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[14].transform.GetChild(0).gameObject);
                    }

                    break;
                case "7":
                    if (spriteRenderer[15].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[15].transform.GetChild(0).gameObject);
                    }

                    break;
                case "8":
                    if (spriteRenderer[16].transform.childCount > 0)
                    {
                        DestroyImmediate(spriteRenderer[16].transform.GetChild(0).gameObject);
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Sets all 17 renderers to emptySprite. Effect children under the slots are left in place, so
    /// a later SetSkin must still replace or remove them.
    /// </summary>
    public void ClearSkin()
    {
        for (int i = 0; i < spriteRenderer.Length; i++)
        {
            spriteRenderer[i].sprite = emptySprite;
        }
    }
}
