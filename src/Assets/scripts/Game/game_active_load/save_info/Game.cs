/*
 * Holds one save slot's state: story event flags, free-form variables, inventory counts, player
 * position, current scene name and play time. Event and inventory changes set the change flag;
 * root.auto_save reads that flag to skip saving when nothing changed, and root.save_game clears
 * it. The check_ methods and Upgrage replace null lists with empty ones, because objects read back
 * by BinaryFormatter skip the constructor and field initializers.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Game
{
    [SerializeField]
    public System.DateTime play_date;

    [SerializeField]
    public int chapter;

    [SerializeField]
    public int time_played;

    [SerializeField]
    public List<string> saved_events = new List<string>();

    [SerializeField]
    public List<Inventory_item> inventory = new List<Inventory_item>();

    [SerializeField]
    public float char_position_x;

    [SerializeField]
    public float char_position_y;

    /// <summary>
    /// Scene name of the slot's current screen; root.save_game overwrites it with the active scene
    /// each time it saves.
    /// </summary>
    [SerializeField]
    public string pantalla_actual = "cid_hall";

    [SerializeField]
    public bool new_game = true;

    /// <summary>
    /// Dirty flag set by add_item, remove_item (when the item exists), add_event and remove_event,
    /// and cleared by root.save_game before it writes.
    /// </summary>
    [SerializeField]
    public bool change;

    [SerializeField]
    List<string> variables = new List<string>();

    public Game()
    {
        check_saveFile();        
    }

    public void AddVariable(string name)
    {
        variables.Add(name);
    }

    public bool IsVariable(string name)
    {
        Debug.Log(variables);
        // Matches by substring, not equality: with "romkeys" stored, IsVariable("key") is true.
        return variables.Exists(item => item.Contains(name));
    }

    public void set_change(bool _b = true)
    {
        change = _b;
    }

    public bool get_change()
    {
        return change;
    }

    public void check_saveFile()
    {
        check_string_list(ref saved_events);
        check_inventory_items();
    }

    public void save_date()
    {
        play_date = System.DateTime.Now;
    }

    public void save_time_played(int _time)
    {
        time_played += _time;
    }

    public void add_item(string _name, int _q = 1)
    {
        Inventory_item item = get_item(_name);
        // An existing entry gets its quantity raised and a new name gets a new entry, so each name
        // appears once in the inventory.
        if(item == null)
        {
            inventory.Add(new Inventory_item(_name, _q));
        }
        else
        {
            item.Add(_q);
        }
        set_change(true);
    }

    public void remove_item(string _name, int _q = 1)
    {
        Inventory_item item = get_item(_name);
        if(item != null)
        {
            item.Remove(_q);
            // Entries at zero or below are dropped: removing 5 from a quantity of 3 leaves -2, so
            // the entry is removed.
            if(item.quantity <= 0)
            {
                inventory.Remove(item);
            }
            set_change(true);
        }
    }

    public Inventory_item get_item(string _name)
    {
        foreach(Inventory_item item in inventory)
        {
            if(item.name == _name)
            {
                return item;
            }
        }
        return null;
    }

    public Inventory_item get_item(int _n)
    {
        // Indexes past the end clamp to the last item: asking for 7 with 3 items returns index 2.
        if (_n >= inventory.Count)
            _n = inventory.Count - 1;

        return inventory[_n];
    }

    public int get_item_count()
    {
        return inventory.Count;
    }

    public void add_event(string _str)
    {
        // Events are stored once; a repeated add leaves both the list and the change flag
        // untouched.
        if (!get_event(_str))
        {
            saved_events.Add(_str);
            set_change(true);
        }
    }

    public bool get_event(string _str)
    {
        return saved_events.Contains(_str);
    }

    public void remove_event(string _str)
    {
        if (saved_events.Remove(_str))
        {
            set_change(true);
        }
    } 

    public void check_string_list(ref List<string> _str_list)
    {
        if(_str_list == null)
        {
            _str_list = new List<string>();
        }
    }

    public void check_string_hashSet(HashSet<string> _hash)
    {
        if (_hash == null)
        {
            _hash = new HashSet<string>();
        }
    }

    public void check_inventory_items()
    {
        if (inventory == null)
        {
            inventory = new List<Inventory_item>();
        }
    }

    private static new void print(string _tracedata)
    {
        Debug.Log(_tracedata);
    }

    public void Upgrage()
    {
        if (variables == null)
        {
            variables = new List<string>();
        }
    }
}
