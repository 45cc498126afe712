/*
 * Collects every MeshRenderer and SpriteRenderer under this object at Init and moves them as one
 * group in sorting order and sorting layer. Each renderer's starting sortingOrder is recorded, so
 * setting SortingOrder offsets each one from its own start and keeps their relative order. It also
 * holds this object's Animator, which AnimatorEnabled can switch and flip back after a delay. Init
 * must run before the sorting properties are used, because their loops read the arrays it fills.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;

/// <summary>
/// 角色渲染器控制，角色的动画器组件也挂载在它身上
/// </summary>
public class RendererController : MonoBehaviour
{
    private int sortingOrder;//角色渲染层级.
    public int SortingOrder
    {
        get => sortingOrder;
        set
        {
            //同一改变每个渲染器的此属性
            sortingOrder = value;
            for (int i = 0; i < meshRenderer.Length; i++)
            {
                // Example: starting orders 0 and 2 with a value of 10 become 10 and 12.
                meshRenderer[i].sortingOrder = value + meshRendererInitSortingOrder[i];
            }
            for (int i = 0; i < spriteRenderer.Length; i++)
            {
                spriteRenderer[i].sortingOrder = value + spriteRendererInitSortingOrder[i];
            }
        }
    }

    private string sortingLayerName;//渲染器Layername
    public string SortingLayerName
    {
        get => sortingLayerName;
        set
        {
            sortingLayerName = value;
            for (int i = 0; i < meshRenderer.Length; i++)
            {
                // Every renderer gets the same layer name, with no per-renderer starting value.
                meshRenderer[i].sortingLayerName = value;
            }
            for (int i = 0; i < spriteRenderer.Length; i++)
            {
                spriteRenderer[i].sortingLayerName = value;
            }
        }
    }

    private int total;
    public int SortingOrderAVG
    {
        get
        {
            // total is reset on every read, so the field only serves as scratch space for this
            // sum.
            total = 0;
            for (int i = 0; i < meshRenderer.Length; i++)
            {
                total += meshRenderer[i].sortingOrder;
            }
            for (int i = 0; i < spriteRenderer.Length; i++)
            {
                total += spriteRenderer[i].sortingOrder;
            }
            // Integer division truncates: orders 10, 12 and 15 give 37 / 3 = 12. With no renderers
            // the divisor is 0, and DivideByZeroException is thrown.
            return total / (meshRenderer.Length + spriteRenderer.Length);
        }
    }

    private Animator animator;
    public Animator Animator
    {
        get => animator;
    }

    [HideInInspector]
    public FollowRotator FollowRotator;

    /// <summary>
    /// meshRenderer组件数组
    /// </summary>
    private MeshRenderer[] meshRenderer;
    /// <summary>
    /// meshRenderer组件数组原始层级
    /// </summary>
    private int[] meshRendererInitSortingOrder;
    /// <summary>
    /// SpriteRenderer组件数组
    /// </summary>
    private SpriteRenderer[] spriteRenderer;
    /// <summary>
    /// spriteRenderer组件数组原始层级
    /// </summary>
    private int[] spriteRendererInitSortingOrder;

    /// <summary>
    /// 初始化方法
    /// </summary>
    public void Init(BaseCharacter character)
    {
        //得到渲染器
        meshRenderer = GetComponentsInChildren<MeshRenderer>();
        // Only this object's own Animator is taken, not one from a child. It may be null, which
        // AnimatorEnabled checks.
        animator = GetComponent<Animator>();

        //记下MeshRenderer数组中各个物体的初始层级
        meshRendererInitSortingOrder = new int[meshRenderer.Length];
        for (int i = 0; i < meshRenderer.Length; i++)
        {
            meshRendererInitSortingOrder[i] = meshRenderer[i].sortingOrder;
        }

        spriteRenderer = GetComponentsInChildren<SpriteRenderer>();
        //记下SpriteRenderer数组中各个物体的初始层级
        spriteRendererInitSortingOrder = new int[spriteRenderer.Length];
        for (int i = 0; i < spriteRenderer.Length; i++)
        {
            spriteRendererInitSortingOrder[i] = spriteRenderer[i].sortingOrder;
        }

        // FollowRotator is searched for in this object and its children, and it is initialized
        // only when one is found.
        FollowRotator = GetComponentInChildren<FollowRotator>();
        if (FollowRotator != null)
        {
            FollowRotator.Init();
        }

        //初始化SortingOrderAVG
        total = 0;
    }

    /// <summary>
    /// 切换Animator是否工作
    /// </summary>
    /// <param name="enabled">If set to <c>true</c> enabled.</param>
    /// <param name="autoReturnTime">在一段时间后重置为之前工作状态</param>
    public void AnimatorEnabled(bool enabled, float autoReturnTime = 0)
    {
        if (animator != null)
        {
            animator.enabled = enabled;
            // With a positive delay, the animator is flipped again later: AnimatorEnabled(false,
            // 2) disables it now and enables it 2 seconds later. A delay of 0 or less keeps the
            // new state.
            if (autoReturnTime > 0)
            {
                // Invoke finds the method by its string name, so renaming AnimatorEnabledSwitch
                // silently stops the flip back.
                Invoke("AnimatorEnabledSwitch", autoReturnTime);
            }
        }
    }

    private void AnimatorEnabledSwitch()
    {
        // Flips whatever the current state is instead of restoring a saved one, so a change made
        // during the delay is inverted too.
        animator.enabled = !animator.enabled;
    }

    /// <summary>
    /// 角色复原碰撞器重置照片的属性
    /// </summary>
    public void Reset()
    {
        // Only the scratch total is cleared; sorting values and the animator state stay as they
        // are.
        total = 0;
    }
}
