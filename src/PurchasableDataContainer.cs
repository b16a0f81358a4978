/*
 * Serializable wrapper around a list of PurchasableData; the constructor starts it empty.
 */
using System;
using System.Collections.Generic;

[Serializable]
public struct PurchasableDataContainer
{
	public List<PurchasableData> list;

    public PurchasableDataContainer(bool initList)
    {
        this.list = new List<PurchasableData>();
    }
}
