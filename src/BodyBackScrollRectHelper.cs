/*
 * Holds paging state for a scroll panel: the panel's RectTransform, the current item index,
 * container width, spacings and item list. It takes part in Unity's begin-drag, drag and end-drag
 * event flow through the three handler interfaces, and CurrentIndex exposes the index read-only.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BodyBackScrollRectHelper : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    private RectTransform scrollPanelRt;         //滑动面板的RectTransform
    private int currentIndex;                    //当前索引
    private float containerWidth;                //图片容器       的宽度
    private float itemEdgeSpacing;               //item和容器边界 之间的距离
    private float itemSpacing;                   //item和item     之间的距离                  
    private List<GameObject> itemList;           //所包含的所有item的集合       
    public int CurrentIndex
    {
        get
        {
            return this.currentIndex;
        }
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    private void Start()
    {
    }

    //1.初始化一些参数
    private void Init()
    {
        // The panel must sit at the child path mask/Panel; otherwise Find returns null and
        // GetComponent throws.
        scrollPanelRt = transform.Find("mask/Panel").GetComponent<RectTransform>();
    }

    private void Update()
    {

    }



}
