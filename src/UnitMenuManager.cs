/*
 * On every enable, runs the unit data fetch, sort and render steps in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitMenuManager: MonoBehaviour
{
    public RectTransform unitRect;
    public List<RectTransform> uniRectList = new List<RectTransform>();
    private void OnEnable()
    {
        GetUnitData();
        SortUnitData();
        RenderUnitMenu();
    }
    void GetUnitData()
    {
        
    }
    void SortUnitData()
    {
        
    }
    void RenderUnitMenu()
    {
        
    }
}
