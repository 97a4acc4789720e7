/*
 * Pairs an item name with a count that Add and Remove change without bounds; Game drops the entry
 * at zero or below.
 */
using UnityEngine;

[System.Serializable]
public class Inventory_item
{
    [SerializeField]
    public int quantity;

    [SerializeField]
    public string name;

    public Inventory_item (string _name, int _q)
    {
        quantity = _q;
        name = _name;
    }

    public void Add(int _q = 1)
    {
        quantity += _q;
    }

    public void Remove(int _q = 1)
    {
        quantity -= _q;
    }
}
