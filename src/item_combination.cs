using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// This script defines the most basic entity of the item combination project.
/// it is the combination of a item and another item the can negate it or give others.
/// </summary>
public class item_combination
{
    /// <summary>
    /// The list of the first item.
    /// </summary>
    public List<string> first_item;

    /// <summary>
    /// The list of  the second item.
    /// </summary>
    public List<string> second_item;

    /// <summary>
    /// The list the resulting items to give.
    /// </summary>
    public List<string> result_item;

    /// <summary>
    /// The list of the quantity of the resulting items to give.
    /// </summary>
    public List<int> quantity_item;

    /// <summary>
    /// The  array of the monologue said the player when you combine the 2 items.
    /// </summary>
    public string[] combination_voice;

    /// <summary>
    /// The sfx_combination is the sound effect. You can see if in the constNames this script and the combination_manager
    /// define which sound could as certain sound.
    /// </summary>
    public string sfx_combination = constNames.none;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:item_combination"/> class.
    /// </summary>
    /// <param name="_first_item">First item.</param>
    /// <param name="_second_item">Second item.</param>
    /// <param name="_result_item">Result item.</param>
    /// <param name="_quantity_item">Quantity item.</param>
    /// <param name="_combination_voice">Combination voice.</param>
	public item_combination(List<string> _first_item, List<string> _second_item, List<string> _result_item, List<int> _quantity_item, string[] _combination_voice)
    {
        // The lists are stored as given, not copied, so changes made later by the caller show up
        // here.
        first_item = _first_item;
        second_item = _second_item;
        result_item = _result_item;
        quantity_item = _quantity_item;
        combination_voice = _combination_voice;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:item_combination"/> class.
    /// This is a simplified version for defining less params.
    /// </summary>
    /// <param name="_first_item">First item.</param>
    /// <param name="_second_item">Second item.</param>
    /// <param name="_result_item">Result item.</param>
    /// <param name="_quantity_item">Quantity item.</param>
    /// <param name="_combination_voice">Combination voice.</param>
    public item_combination(string _first_item, string _second_item, string _result_item, int _quantity_item, string[] _combination_voice)
    {
        // Lists are created before add_combination and add_result, which append to them.
        first_item = new List<string>();
        second_item = new List<string>();
        result_item = new List<string>();
        quantity_item = new List<int>();
        add_combination(_first_item, _second_item);
        add_result(_result_item, _quantity_item);
        combination_voice = _combination_voice;

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:item_combination"/> class with empty lists.
    /// </summary>
	public item_combination()
    {
        first_item = new List<string>();
        second_item = new List<string>();
        result_item = new List<string>();
        quantity_item = new List<int>();
    }

    /// <summary>
    /// Adds a combination to the lists of the combination.
    /// you can call multiple times for adding multiple entry points of the same combination.
    /// </summary>
    /// <param name="_first_item">First item.</param>
    /// <param name="_second_item">Second item.</param>
    public void add_combination(string _first_item, string _second_item)
    {
        // The first and second lists are searched independently. After adding A+B and C+D, A+D
        // also matches.
        first_item.Add(_first_item);
        second_item.Add(_second_item);

    }

    /// <summary>
    /// Adds a result item to the lists of the combination.
    /// </summary>
    /// <param name="_result_item">Result item.</param>
    /// <param name="_quantity_item">Quantity item.</param>
    public void add_result(string _result_item, int _quantity_item)
    {
        // result_item and quantity_item must stay the same length, or grant_item grants nothing.
        result_item.Add(_result_item);
        quantity_item.Add(_quantity_item);
    }

    /// <summary>
    /// Adds a result item to the lists of the combination.
    /// This is an overload method for accepting a array of items for adding to the result.
    /// </summary>
    /// <param name="_result_item">Result item.</param>
    /// <param name="_quantity_item">Quantity item.</param>
    public void add_result(string[] _result_item, int _quantity_item = 1)
    {
        // Every name gets the same quantity. Example: ["a", "b"] with quantity 2 gives quantities
        // [2, 2].
        result_item.AddRange(_result_item);
        int[] quantity_array = new int[_result_item.Length];
        for (int i = 0; i < quantity_array.Length; i++)
        {
            quantity_array[i] = _quantity_item;
        }
        quantity_item.AddRange(quantity_array);
    }

    /// <summary>
    /// Adds the a player monologue.
    /// </summary>
    /// <param name="_voice">Voice.</param>
    public void add_voice(string[] _voice)
    {
        // Replaces any earlier monologue instead of appending to it.
        combination_voice = _voice;
    }

    /// <summary>
    /// Adds the a player monologue.
    /// This is an overload function for single line monologue.
    /// </summary>
    /// <param name="_voice">Voice.</param>
    public void add_voice(string _voice)
    {
        combination_voice = new string[] { _voice };
    }
}
